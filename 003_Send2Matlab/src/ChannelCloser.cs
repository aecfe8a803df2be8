using System;
using System.ServiceModel;

namespace OwlMessaging
{
    /// <summary>
    /// Ends a client call's session on the service: closes the call's channel, or aborts it when it cannot close (its
    /// service is not there, or the call failed).
    /// </summary>
    internal static class ChannelCloser
    {
        internal static void Close(object channel)
        {
            ICommunicationObject communication = channel as ICommunicationObject;
            if (communication == null)
            {
                return;
            }
            try
            {
                communication.Close();
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                communication.Abort();
            }
        }
    }
}
