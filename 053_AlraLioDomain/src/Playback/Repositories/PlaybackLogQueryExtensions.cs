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
        /// A root log is one whose RootId equals its own Id. Passing false returns the query
        /// unchanged.
        /// </summary>
        public static IQueryable<PlaybackLog> RootOnly(this IQueryable<PlaybackLog> query, bool rootOnly = true) => rootOnly ? query.Where(x => x.RootId == x.Id) : query;
    }
}
