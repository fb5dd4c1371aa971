/*
 * Loads the user-group permission collection of report logs, either for one log or for a batch.
 * The single-instance overload only queries when the entity is tracked and its collection is not
 * yet loaded. The batch overload collects the ids and runs one query that includes the
 * permissions.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Repositories
{
    public static class ReportLogRepositoryExtensions
    {        
        public static void LoadUserGroupPermissions(this IRepository<ReportLog> repository, ReportLog instance)
        {
            var entry = repository.Entry(instance);
            if (entry.IsAttached())
            {
                // Loading only when the collection isn't marked loaded means repeat calls cost no
                // extra query.
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entry.Collection(x => x.UserGroupPermissions).Load();
                }
            }
        }

        public static void LoadUserGroupPermissions(this IRepository<ReportLog> repository, System.Collections.Generic.IEnumerable<ReportLog> instances)
        {
            // No instances means nothing to load, so it returns before any query is built.
            if (instances.IsNullOrEmpty())
            {
                return;
            }
            if (instances.Count() == 1)
            {
                repository.LoadUserGroupPermissions(instances.Single());
            }
            var ids = instances.Select(x => x.Id).ToArray();
            // Load runs the query only for its side effect: EF Core populates the navigations of
            // entities the context is tracking.
            repository.Store.WithIdIn(ids).Include(x => x.UserGroupPermissions).Load();
        }
    }
}
