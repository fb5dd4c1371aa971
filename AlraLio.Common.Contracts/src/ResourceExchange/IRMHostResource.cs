/*
 * Joins process and resource-exchange contracts, adding an HTTP port.
 */
using AlraLio.Core.Contracts;

namespace AlraLio.Common.Contracts.ResourceExchange
{
    public interface IRMHostResource : IProcessResource, IResourceExchange
    {
        int HttpPort { get; }
    }
}
