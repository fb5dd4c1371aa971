using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Http.Entities;

namespace AlraLio.Domain.Activities.Http.Repositories
{
    public static class HttpRequestsActivityRepositoryExtensions
    {
        /// <summary>
        /// Fills Requests of a tracked activity once; a detached instance is left as it is.
        /// </summary>
        public static void LoadRequests(this IRepository<HttpRequestsActivity> repository, HttpRequestsActivity instance)
        {
            var entry = repository.Entry(instance);
            if (entry.IsAttached() && !entry.IsCollectionLoaded(x => x.Requests))
            {
                // Load fills the tracked instance through fix-up; nothing is returned.
                repository.Store.Where(x => x.Id == instance.Id).Include(x => x.Requests).Load();
            }
        }

        /// <summary>
        /// Requests are the only navigation of its own to load.
        /// </summary>
        public static void Load(this IRepository<HttpRequestsActivity> repository, HttpRequestsActivity instance)
        {
            LoadRequests(repository, instance);
        }
    }
}
