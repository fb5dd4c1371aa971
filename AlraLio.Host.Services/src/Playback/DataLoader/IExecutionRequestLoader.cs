/*
 * Declares a single async load of the PlaybackLog entries tied to a given ExecutionRequest.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    public interface IExecutionRequestLoader
    {
        Task<IEnumerable<PlaybackLog>> LoadPlaybackLogsFromExecutionRequestAsync(ExecutionRequest executionRequest);
    }
}
