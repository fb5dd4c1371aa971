/*
 * Filters an entity query by a set of ids, either keeping or excluding the matching rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Repositories
{
    public static class QueryExtensions
    {
        /// <summary>
        /// Null or empty ids return the query as is, so an empty list matches everything rather
        /// than nothing.
        /// </summary>
        public static IQueryable<T> WithIdIn<T>(this IQueryable<T> query, IEnumerable<long> ids) where T : Entity
        {
            if (ids.IsNullOrEmpty())
            {
                return query;
            }

            // ids.Contains stays inside the expression tree, where the query provider translates
            // it.
            return query.Where(x => ids.Contains(x.Id));
        }

        /// <summary>
        /// Null or empty ids exclude nothing.
        /// </summary>
        public static IQueryable<T> WithIdNotIn<T>(this IQueryable<T> query, IEnumerable<long> ids) where T : Entity
        {
            if (ids.IsNullOrEmpty())
            {
                return query;
            }

            return query.Where(x => !ids.Contains(x.Id));
        }
    }
}
