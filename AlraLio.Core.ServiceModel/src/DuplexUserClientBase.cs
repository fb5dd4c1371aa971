/*
 * A WCF duplex client base whose callbacks go to the given instance context and whose default
 * endpoint is resolved exactly as UserClientBase<T> resolves it.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace AlraLio.Core.ServiceModel
{
    public abstract class DuplexUserClientBase<T> : DuplexClientBase<T> where T : class
    {
        public DuplexUserClientBase(InstanceContext callbackInstance)
            : base(callbackInstance)
        {
        }

        /// <summary>
        /// The binding and address given here replace any configured endpoint.
        /// </summary>
        public DuplexUserClientBase(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public static EndpointAddress GetDefaultEndPoint(string serverName, string serviceName)
        {
            return UserClientBase<T>.GetDefaultEndPoint(serverName, serviceName);
        }
    }
}
