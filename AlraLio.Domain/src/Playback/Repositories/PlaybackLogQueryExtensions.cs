/*
 * Composable filters over playback log queries, each returning the query unchanged or with one
 * Where clause added, so callers can chain them and pass only the criteria they have. Because each
 * filter extends IQueryable, the conditions stay in the expression tree and are translated
 * together when the query runs.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore.ChangeTracking;

using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Repositories
{
    public static class PlaybackLogQueryExtensions
    {
        /// <summary>
        /// A root log is one whose RootId equals its own Id; passing false returns the query
        /// untouched, so callers can toggle this from a flag.
        /// </summary>
        public static IQueryable<PlaybackLog> RootOnly(this IQueryable<PlaybackLog> query, bool rootOnly = true) => rootOnly ? query.Where(x => x.RootId == x.Id) : query;

        // Each filter below leaves the query unfiltered when given no values.

        public static IQueryable<PlaybackLog> WithActivityIdIn(this IQueryable<PlaybackLog> query, IEnumerable<long> activityIds) =>
            activityIds.IsNullOrEmpty() ? query : query.Where(x => activityIds.Contains(x.ActivityId));

        /// <summary>
        /// Server names are matched with the captured list's Contains, which the query provider
        /// turns into a membership test, so case handling follows the provider.
        /// </summary>
        public static IQueryable<PlaybackLog> WithServerNameIn(this IQueryable<PlaybackLog> query, IEnumerable<string> serverNames) =>
            serverNames.IsNullOrEmpty() ? query : query.Where(x => serverNames.Contains(x.ServerName));

        public static IQueryable<PlaybackLog> WithResultIn(this IQueryable<PlaybackLog> query, IEnumerable<PlaybackLogResultFlag> results) =>
            results.IsNullOrEmpty() ? query : query.Where(x => results.Contains(x.Result));

        /// <summary>
        /// Matches the version of the activity the log ran.
        /// </summary>
        public static IQueryable<PlaybackLog> WithVersionIn(this IQueryable<PlaybackLog> query, IEnumerable<string> versions) =>
            versions.IsNullOrEmpty() ? query : query.Where(x => versions.Contains(x.Activity.Version));

        /// <summary>
        /// Logs that any of the user groups has a permission row on.
        /// </summary>
        public static IQueryable<PlaybackLog> WithGroupIn(this IQueryable<PlaybackLog> query, IEnumerable<long> userGroupIds) =>
            userGroupIds.IsNullOrEmpty() ? query : query.Where(x => x.UserGroupPermissions.Any(p => userGroupIds.Contains(p.UserGroupId)));
    }
}
