/*
 * Loads the user-group permissions of servers through the repository, either one server through
 * the Entity Framework entry API or many servers in one query.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Repositories
{
    public static class ServerRepositoryExtensions
    {
        public static void LoadUserGroupPermissions(this IRepository<Server> repository, Server instance)
        {
            var entry = repository.Entry(instance);

            // Detached instances are left untouched, and a collection that is already loaded is
            // not queried again.
            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entry.Collection(x => x.UserGroupPermissions).Load();
                }
            }
        }

        public static void LoadUserGroupPermissions(this IRepository<Server> repository, IEnumerable<Server> instances)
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

            // Load runs the query only for its side effect: the matching servers are tracked with
            // their permissions included, which fills the navigation on the tracked instances.
            repository.Store
                .WithIdIn(ids)
                .Include(x => x.UserGroupPermissions)
                .Load();
        }
    }
}
