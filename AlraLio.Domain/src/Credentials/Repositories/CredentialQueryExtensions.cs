/*
 * Adds optional filters to credential queries: a substring match on the display name and a filter
 * by credential subtype.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Domain.Credentials.Repositories
{
    public static class CredentialQueryExtensions
    {
        /// <summary>
        /// Null or empty displayName leaves the query unchanged. Otherwise abc becomes LIKE %abc%,
        /// and any % or _ inside the text also act as wildcards.
        /// </summary>
        public static IQueryable<Credential?> WithDisplayName(this IQueryable<Credential?> query, string? displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                return query;
            }
            return query.Where(x => EF.Functions.Like(x!.DisplayName, string.Format("%{0}%", displayName)));
        }
        
        public static IQueryable<Credential> OfCredentialType<T>(this IQueryable<Credential> query)
            where T : Credential
        {
            return query.Where(x => x is T);
        }
    }
}
