/*
 * Async playback operations: create a log, apply an UpdatePlaybackLogBag to a log by id, set an
 * execution status by id, and fetch execution requests for a server name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Dtos.Playback;


namespace AlraLio.HostApi.Playback
{
    public interface IPlaybackApi
    {
        Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input);


        Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input);


        Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status);


        Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName);
    }
}
