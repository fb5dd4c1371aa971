/*
 * Loads a credential's user group permissions only when they are needed.
 */
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.Entities;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Identity.Helpers;

namespace AlraLio.Domain.Credentials.Repositories
{
    public static class CredentialRepositoryExtensions
    {
        public static void LoadUserGroupPermissions<T>(this IRepository<T> repository, T instance)
            where T : Credential
        {
            var entry = repository.Entry(instance);

            // Only an attached entry whose collection is not yet loaded triggers a query. Repeated
            // calls don't reload the collection, and detached instances are left untouched.
            if (entry.IsAttached() && !entry.IsCollectionLoaded(x => x.UserGroupPermissions))
            {
                entry.Collection(x => x.UserGroupPermissions).Load();
            }
        }
    }
}
