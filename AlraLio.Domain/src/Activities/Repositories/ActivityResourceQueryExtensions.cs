/*
 * Builds optional filters for activity resource queries: by the resource's own display name or
 * name, or by its header's display name or id. Each filter returns the query unchanged when its
 * argument is null, empty or absent, so callers can chain all of them from raw search input.
 */
using System;
using System.Linq;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Repositories
{
    public static class ActivityResourceQueryExtensions
    {
        #region Query Definition

        public static IQueryable<ActivityResource> WhereDisplayNameContains(this IQueryable<ActivityResource> query,
            string displayNameContains)
        {

            if (string.IsNullOrEmpty(displayNameContains))
            {
                return query;
            }

            return query.Where(x => x.DisplayName.Contains(displayNameContains));
        }

        public static IQueryable<ActivityResource> WithName(this IQueryable<ActivityResource> query,
            string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return query;
            }

            return query.Where(x => x.Name == name);
        }

        public static IQueryable<ActivityResource> WhereActivityDisplayNameContains(this IQueryable<ActivityResource> query,
            string displayNameContains)
        {

            if (string.IsNullOrEmpty(displayNameContains))
            {
                return query;
            }

            // Matches on the parent header's display name through the ActivityHeader navigation,
            // not on the resource's own DisplayName.
            return query.Where(x => x.ActivityHeader.DisplayName.Contains(displayNameContains));
        }

        public static IQueryable<ActivityResource> WithActivityHeaderId(this IQueryable<ActivityResource> query,
            long? activityHeaderId)
        {

            // Only null skips the filter; an id of 0 still filters.
            if (activityHeaderId.HasValue)
            {
                return query.Where(x => x.ActivityHeaderId == activityHeaderId);
            }

            return query;
        }

        #endregion
    }
}
