/*
 * Serializable host, service name and port that together identify a service endpoint. No default
 * is set, so Port starts at zero.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class EndPointAddressData : DataContractBase
    {
        [DataMember(Order = 3)]
        public string Host { get; set; }

        [DataMember(Order = 3)]
        public string ServiceName { get; set; }

        [DataMember(Order = 3)]
        public int Port { get; set; }
          
    }
}
