/*
 * Hosts the receiving side of the two net.tcp contracts that the client classes call, each on the
 * same fixed address its client uses. Each class keeps one static ServiceHost: Open builds it
 * around the given service object and starts listening, and Close stops it, so Open must come
 * first.
 */
using System;
using System.ServiceModel;

namespace OwlMessaging
{
    public class WalkerService
    {
        /// <summary>
        /// Null until Open runs, so calling Close first throws NullReferenceException.
        /// </summary>
        private static ServiceHost _pcdReceiveHost = null;

        public static void Open(object obj)
        {

            // Empty because the endpoint below is given as an absolute address.
            Uri[] baseAdd = new Uri[0];

            _pcdReceiveHost = new ServiceHost(obj, baseAdd);

            // Service Endpoint setting
            _pcdReceiveHost.AddServiceEndpoint(
                typeof(IOwlWalker),
                new NetTcpBinding(),
                "net.tcp://walker.example/OwlWalker");

            _pcdReceiveHost.Open();
        }

        public static void Close()
        {
            _pcdReceiveHost.Close();
        }
    }


    public class ManagerService
    {
        private static ServiceHost _pcdReceiveHost = null;

        public static void Open(object obj)
        {

            Uri[] baseAdd = new Uri[0];

            _pcdReceiveHost = new ServiceHost(obj, baseAdd);

            // Service Endpoint setting
            _pcdReceiveHost.AddServiceEndpoint(
                typeof(IOwlManager),
                new NetTcpBinding(),
                "net.tcp://manager.example/OwlManager");

            _pcdReceiveHost.Open();
        }

        public static void Close()
        {
            _pcdReceiveHost.Close();
        }
    }
}
