/*
 * Builds a net.tcp binding with transaction flow on, int.MaxValue message and reader quotas, fixed
 * timeouts, an optional reliable session and security turned off.
 */
using System;
using System.ServiceModel;
using System.Xml;

namespace AlraLio.Core.ServiceModel
{
    public static class WCFBindings
    {
        /// <summary>
        /// Equals int.MaxValue, so message size and reader quotas are effectively unbounded.
        /// </summary>
        private const int MaxReceivedMessageSize = 2147483647;

        /// <summary>
        /// The reliableSession argument only takes effect where the runtime exposes
        /// ReliableSession.
        /// </summary>
        public static NetTcpBinding GetNetTcpBinding(bool reliableSession = true)
        {
            NetTcpBinding nb = new NetTcpBinding
            {
                TransactionFlow = true,
                MaxReceivedMessageSize = MaxReceivedMessageSize,
                OpenTimeout = TimeSpan.FromSeconds(30),
                CloseTimeout = TimeSpan.FromSeconds(30),
                SendTimeout = TimeSpan.FromMinutes(1),
                ReceiveTimeout = TimeSpan.FromHours(24),
                ReaderQuotas = new XmlDictionaryReaderQuotas
                {
                    MaxDepth = 1000,
                    MaxStringContentLength = MaxReceivedMessageSize,
                    MaxArrayLength = MaxReceivedMessageSize,
                    MaxBytesPerRead = MaxReceivedMessageSize,
                    MaxNameTableCharCount = MaxReceivedMessageSize

                }
            };
            // Mono's NetTcpBinding has no ReliableSession (null).
            if (nb.ReliableSession != null) nb.ReliableSession.Enabled = reliableSession;
            // With no transport or message security, traffic is neither encrypted nor
            // authenticated, and both ends must use the same mode to connect.
            nb.Security.Mode = SecurityMode.None;
            nb.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
            return nb;
        }
    }
}
