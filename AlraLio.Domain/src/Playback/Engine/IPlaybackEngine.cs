/*
 * Runs an execution request, given either by id or as a loaded request. Only the second overload
 * accepts a cancellation token, which defaults to none.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Playback.Entities;
using System.Threading;
using System.Threading.Tasks;

namespace AlraLio.Domain.Playback.Engine
{
    public interface IPlaybackEngine
    {
        Task ExecuteAsync(long id);
        Task ExecuteAsync(ExecutionRequest req, CancellationToken cancellationToken = default); 
    }
}
