/*
 * Loads the UserGroupPermissions collection of environments through Entity Framework, either for
 * one tracked entity or for a set of entities fetched by id.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories; 
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Repositories
{
    public static class ServerRepositoryExtensions
    {
        /// <summary>
        /// Loads only an instance the context is tracking, and only once. A detached instance is
        /// left as it is, so its collection may stay null.
        /// </summary>
        public static void LoadUserGroupPermissions(this IRepository<EnvironmentSettings> repository, EnvironmentSettings instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entry.Collection(x => x.UserGroupPermissions).Load();
                }
            }
        }

        public static void LoadUserGroupPermissions(this IRepository<EnvironmentSettings> repository, IEnumerable<EnvironmentSettings> instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return;
            }

            if (instances.Count() == 1)
            {
                LoadUserGroupPermissions(repository, instances.Single());
            }

            var ids = instances.Select(x => x.Id).ToArray();

            // Loads the matching environments together with their permissions in a single query.
            repository.Store.WithIdIn(ids).Include(x => x.UserGroupPermissions).Load();
        }
    }
}
