/*
 * Abstract WCF client base, plus a helper that builds a default net.tcp endpoint address from a
 * server name and a service name.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace AlraLio.Core.ServiceModel
{
    public abstract class UserClientBase<T> : ClientBase<T> where T : class
    {
        public UserClientBase()
        {
        }

        public UserClientBase(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }


        public static EndpointAddress GetDefaultEndPoint(string serverName, string serviceName)
        {
            return new EndpointAddress(string.Format("net.tcp://{0}:8009/{1}", serverName, serviceName));
        }
    }
}
