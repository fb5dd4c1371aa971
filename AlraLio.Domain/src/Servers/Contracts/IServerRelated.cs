/*
 * Read-only contract for entities tied to a server by ID and navigation property.
 */
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Contracts
{
    public interface IServerRelated
    {
        long ServerId { get; }
        Server Server { get; }
    }
}
