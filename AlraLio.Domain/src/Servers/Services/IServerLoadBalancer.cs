/*
 * Chooses servers asynchronously from candidate environments by a resolve strategy; a call that
 * omits the strategy uses QueueExpetedTime, value zero.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Services
{
    public interface IServerLoadBalancer
    {
        Task<IEnumerable<Server>> ResolveAsync(IEnumerable<Server> environments,
            ResolveStrategy strategy = ResolveStrategy.QueueExpetedTime);
    }

    public enum ResolveStrategy : byte
    {
        QueueExpetedTime,
        QueueLength
    }
}
