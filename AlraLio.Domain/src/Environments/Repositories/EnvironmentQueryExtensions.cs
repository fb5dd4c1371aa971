/*
 * Filters environments whose DisplayName contains the given text using SQL LIKE; null or empty
 * text leaves the query unchanged.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Repositories
{
    public static class EnvironmentQueryExtensions
    {
        public static IQueryable<EnvironmentSettings> WithDisplayName(this IQueryable<EnvironmentSettings> query, string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                return query;
            }

            // The text is not escaped, so % and _ in it act as LIKE wildcards, and 'a_b' also
            // matches 'aXb'.
            return query.Where(x => EF.Functions.Like(x.DisplayName, $"%{displayName}%"));
        }
    }
}
