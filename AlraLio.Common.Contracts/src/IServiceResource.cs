/*
 * Exposes a settable ServiceName for a resource.
 */
using AlraLio.Common.Contracts.DataContracts;

namespace AlraLio.Common.Contracts
{
    public interface IServiceResource
    {
        string ServiceName { get; set; }
    }
}
