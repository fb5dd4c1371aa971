/*
 * Declares async loads of data tied to one SchedulePlaybackLog: its list of user group permissions
 * and its single ScheduleRequest.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    public interface ISchedulePlaybackLogLoader
    {
        Task<IEnumerable<SchedulePlaybackLogUserGroupPermissions>> LoadUserGroupPermissionsAsync(
            SchedulePlaybackLog schedulePlaybackLog);

        Task<ScheduleRequest> LoadScheduleRequestAsync(
            SchedulePlaybackLog schedulePlaybackLog);
    }
}
