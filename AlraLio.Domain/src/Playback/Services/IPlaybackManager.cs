/*
 * Adds execution requests to a queue and removes them from it.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Services
{
    public interface IPlaybackManager
    {
        void Enqueue(ExecutionRequest req);
        void Dequeue(ExecutionRequest req);
    }
}
