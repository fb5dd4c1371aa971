/*
 * Loads the ActivityHeader of each Activity through a GraphQL batch data loader, so that header
 * requests made during one request are grouped into one repository query. The header repository is
 * kept alongside the base class's Activity repository and data-loader accessor.
 */
using GraphQL;
using GraphQL.DataLoader;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.DataLoader
{
    public class ActivityLoader : EntityLoader<Activity>, IActivityLoader
    {
        private readonly IRepository<ActivityHeader> _headersRepository;

        public ActivityLoader(IRepository<Activity> repository, IDataLoaderContextAccessor dataLoader, IRepository<ActivityHeader> headersRepository) 
            : base(repository, dataLoader)
        {
            _headersRepository = headersRepository ?? throw new ArgumentNullException(nameof(headersRepository));
        }

        public Task<ActivityHeader> LoadActivityHeaderAsync(Activity activity)
        {
            // The loader is registered under GetKey of this method's name, so every call in the
            // same data-loader context reuses one batch loader instead of creating another.
            return _dataLoader
                .Context
                .GetOrAddBatchLoader<Activity, ActivityHeader>(GetKey(nameof(LoadActivityHeaderAsync)), async (IEnumerable<Activity> toLoad) =>
                {
                    // Distinct trims repeated header ids: activities pointing at headers 5, 5 and
                    // 7 query only ids 5 and 7.
                    var ids = toLoad.Select(x => x.ActivityHeaderId).Distinct().ToArray();
                    var headers = await _headersRepository
                                            .Store
                                            .Where(x => ids.Contains(x.Id))
                                            .ToListAsync();

                    // Each requested activity maps to its matching header, or to null when no
                    // stored header has that id.
                    return toLoad.ToDictionary(key => key, value => headers.FirstOrDefault(x => x.Id == value.ActivityHeaderId));
                })
                .LoadAsync(activity)
                .GetResultAsync();
        }
    }
}
