/*
 * Composable filters for schedule playback log queries: each returns the query narrowed by one
 * condition, or unchanged when its argument is absent, so calls can be chained in any order.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Repositories
{
    public static class SchedulePlaybackLogQueryExtensions
    {
        public static IQueryable<SchedulePlaybackLog> WithScheduleId(this IQueryable<SchedulePlaybackLog> query, long? scheduleId)
        {
            // A null scheduleId leaves the query unfiltered rather than matching logs without a
            // schedule.
            if (scheduleId.HasValue)
                query = query.Where(x => x.ScheduleId == scheduleId);

            return query;
        }

        /// <summary>
        /// No results leaves the query unfiltered.
        /// </summary>
        public static IQueryable<SchedulePlaybackLog> WithResultIn(this IQueryable<SchedulePlaybackLog> query, IEnumerable<SchedulePlaybackLogResultStatusEnum> results) =>
            results.IsNullOrEmpty() ? query : query.Where(x => results.Contains(x.Result));

        public static IQueryable<SchedulePlaybackLog> WithNotDeletedSchedules(this IQueryable<SchedulePlaybackLog> query)
        {
            // Filters on the related schedule rather than the log itself, so every log of a
            // deleted schedule is dropped.
            query = query.Where(x => !x.Schedule.DeletedAt.HasValue);

            return query;
        }
    }
}
