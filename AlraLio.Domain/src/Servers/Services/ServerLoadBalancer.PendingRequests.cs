using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Servers.Services
{
    public partial class ServerLoadBalancer
    {
        /// <summary>
        /// Requests of the server not yet finished: enqueued, waiting or running. Both names are
        /// stored lower-cased, so they compare as they are.
        /// </summary>
        private Task<IEnumerable<ExecutionRequest>> GetPendingRequests(string serverName)
            => _requests.FindAsync(x => x.ServerName == serverName
                && (x.Status == ExecutionRequestStatus.Enqueued
                    || x.Status == ExecutionRequestStatus.Waiting
                    || x.Status == ExecutionRequestStatus.Running));
    }
}
