/*
 * Record pairing an announced endpoint address with its process id and name.
 */
using System.ServiceModel;

namespace AlraLio.Core.Common.WCF
{
    public class ConfirmEndPointAdress
    {
        public EndpointAddress endpointAddressesConfirm;
        public int pid;
        public string processName;
    }
}
