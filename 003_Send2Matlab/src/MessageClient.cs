/*
 * Sends one-off requests over net.tcp to two remote services, a walker endpoint and a manager
 * endpoint, through static methods that each open their own channel. Every method follows the same
 * path: build the fixed endpoint address, create a channel for the contract with a fresh default
 * NetTcpBinding, make one call, and pass the channel to ChannelCloser.Close in the finally block.
 * No state is shared between calls, so callers need no setup and may call the methods in any
 * order. A failure to connect comes back as ansKind.ERROR rather than as an exception.
 */
using System;
namespace OwlMessaging
{
    using System.ServiceModel;
    
    public class WalkerClient
    {
        /// <summary>
        /// ERROR is produced locally when no connection can be made; otherwise the result is the
        /// service's reply or, for calls whose reply is not used, SUCCESS. This enum is a different
        /// type from ManagerClient.ansKind even though members and values match, so results of the
        /// two classes cannot be compared without a cast.
        /// </summary>
        public enum ansKind { SUCCESS = 0, CONFORM = 1, ERROR = -1 }

        public static ansKind SetPcdfileInfo(WalkerMessageInfo info)
        {
            // The address is fixed and matches the one WalkerService.Open listens on; if nothing
            // is listening there, the call ends in the ERROR branch below.
            EndpointAddress ep = new EndpointAddress("net.tcp://walker.example/OwlWalker");

            IOwlWalker service1 = null;

            try
            {
                // A new channel is created on every call; if CreateChannel itself throws, service1
                // is still null when the finally block runs.
                service1 = ChannelFactory<IOwlWalker>.CreateChannel(new NetTcpBinding(), ep);
                return service1.SetPcdfileInfo(info);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                // Only an unreachable endpoint or a socket failure maps to ERROR; any other
                // exception, such as a timeout or a fault raised by the service, passes to the
                // caller after the finally block has run.
                return ansKind.ERROR;
            }
            finally
            {
                // Runs on success, on the ERROR path and when an exception escapes the filter, so
                // every path hands the channel on for closing.
                ChannelCloser.Close(service1);
            }
        }

        public static ansKind SetPcdfile(string filename)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://walker.example/OwlWalker");

            IOwlWalker service1 = null;

            try
            {
                // Same per-call channel pattern as SetPcdfileInfo; the file name is sent unchanged
                // and the service's answer is returned as is.
                service1 = ChannelFactory<IOwlWalker>.CreateChannel(new NetTcpBinding(), ep);
                return service1.SetPcdfile(filename);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }
            
        }

        public static ansKind SetRyubokuId(int id)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://walker.example/OwlWalker");

            IOwlWalker service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlWalker>.CreateChannel(new NetTcpBinding(), ep);
                // The service's reply is not used here, so SUCCESS means only that the call
                // returned without throwing.
                service1.SetRyubokuId(id);
                return ansKind.SUCCESS;
            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }

        }

        public static ansKind SetRyubokuStatus(int id, int flag)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://walker.example/OwlWalker");

            IOwlWalker service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlWalker>.CreateChannel(new NetTcpBinding(), ep);
                // id and flag are forwarded unchanged; how flag is read is up to the service,
                // whose answer is returned directly.
                return service1.SetRyubokuStatus(id, flag);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }

        }

        public static ansKind SendMessage(string msg)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://walker.example/OwlWalker");

            IOwlWalker service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlWalker>.CreateChannel(new NetTcpBinding(), ep);
                return service1.SendMessage(msg);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }
        }

        public static ansKind AskOpenFile(string PcdFolderPath)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://walker.example/OwlWalker");

            IOwlWalker service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlWalker>.CreateChannel(new NetTcpBinding(), ep);
                // The folder path is sent as given and the service's answer is returned, so any
                // CONFORM result comes from the service rather than from this method.
                return service1.AskOpenFile(PcdFolderPath);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }
        }
        

    }

    /// <summary>
    /// Same per-call pattern as WalkerClient, but against the manager address that
    /// ManagerService.Open listens on. Its Ryuboku calls carry an extra folder path.
    /// </summary>
    public class ManagerClient
    {
        public enum ansKind { SUCCESS = 0, CONFORM = 1, ERROR = -1 }

        /// <summary>
        /// Takes the same WalkerMessageInfo carrier as WalkerClient.SetPcdfileInfo, so one object
        /// can be sent to both services.
        /// </summary>
        public static ansKind SetPcdfileInfo(WalkerMessageInfo info)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://manager.example/OwlManager");

            IOwlManager service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlManager>.CreateChannel(new NetTcpBinding(), ep);
                return service1.SetPcdfileInfo(info);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }
        }

        public static ansKind SetPcdfile(string filename)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://manager.example/OwlManager");

            IOwlManager service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlManager>.CreateChannel(new NetTcpBinding(), ep);
                return service1.SetPcdfile(filename);

            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }

        }

        public static ansKind SetRyubokuId(int id, String folderPath)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://manager.example/OwlManager");

            IOwlManager service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlManager>.CreateChannel(new NetTcpBinding(), ep);
                // As in WalkerClient.SetRyubokuId, no reply is used; SUCCESS only confirms that
                // the call returned without an exception.
                service1.SetRyubokuId(id, folderPath);
                return ansKind.SUCCESS;
            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }

        }

        public static ansKind SetRyubokuStatus(int id, int flag, bool isState, String folderPath)
        {
            EndpointAddress ep = new EndpointAddress("net.tcp://manager.example/OwlManager");

            IOwlManager service1 = null;

            try
            {
                service1 = ChannelFactory<IOwlManager>.CreateChannel(new NetTcpBinding(), ep);
                // All four arguments are forwarded; a SUCCESS result says nothing about what the
                // service did with isState or folderPath.
                service1.SetRyubokuStatus(id, flag, isState, folderPath);
                return ansKind.SUCCESS;
            }
            catch (Exception e) when (e is EndpointNotFoundException || e is System.Net.Sockets.SocketException)
            {
                return ansKind.ERROR;
            }
            finally
            {
                ChannelCloser.Close(service1);
            }

        }

    }
}
