/*
 * Creates a schedule playback log for the schedule with the given id.
 */
using AlraLio.Core.Domain.Contracts;

namespace AlraLio.Domain.Playback.Services
{
    public interface ISchedulePlaybackLogCreator
    {
        void Create(long scheduleId);
    }
}
