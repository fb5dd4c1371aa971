/*
 * Adds optional version filters to queries over any Activity type. Each method returns the query
 * untouched when its argument is null or empty, so callers can chain both with unset inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Repositories
{
    public static class ActivityQueryExtensions
    {
        #region Query Definition

        public static IQueryable<T> AtVersion<T>(this IQueryable<T> query, string version)
            where T : Activity
        {
            if (string.IsNullOrEmpty(version))
            {
                return query;
            }

            return query.Where(x => x.Version == version);
        }

        /// <summary>
        /// No versions leaves the query unfiltered.
        /// </summary>
        public static IQueryable<T> WithVersionIn<T>(this IQueryable<T> query, IEnumerable<string> versions)
            where T : Activity
        {
            if (versions.IsNullOrEmpty())
            {
                return query;
            }

            // Keeps only activities whose Version equals one of the given strings; for example,
            // {"1.0", "2.0"} drops an activity at "3.0".
            return query.Where(x => versions.Contains(x.Version));
        }

        #endregion
    }
}
