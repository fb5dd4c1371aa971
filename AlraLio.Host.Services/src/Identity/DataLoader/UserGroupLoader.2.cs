/*
 * Batches user-group lookups for GraphQL resolvers: member lists per group and ancestor groups per
 * hierarchy id. Each public Load method gets or registers a batch loader in the request's data
 * loader context and queues one key. Keys queued together are then resolved by a single private
 * fetch that returns a dictionary from each key to its result.
 */
using GraphQL;
using GraphQL.DataLoader;

using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Repositories;
using AlraLio.Providers.GraphQL.DataLoaders;

using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Identity.DataLoader
{
    public class UserGroupLoader : EntityLoader<UserGroup>, IUserGroupLoader
    {
        public UserGroupLoader(IRepository<UserGroup> repository, IDataLoaderContextAccessor dataLoader) 
          : base(repository, dataLoader)
        {
        }

        /// <summary>
        /// The loader is looked up by a key built from the method name, so every call in the same
        /// context shares one loader and one GetMembersAsync call.
        /// </summary>
        public Task<IEnumerable<UserGroupMember>> LoadMembersAsync(UserGroup instance)
        {
          return _dataLoader.Context
              .GetOrAddBatchLoader<UserGroup, IEnumerable<UserGroupMember>>(GetKey(nameof(LoadMembersAsync)), GetMembersAsync)
              .LoadAsync(instance)
              .GetResultAsync();
        }

        public Task<IEnumerable<UserGroup>> LoadParentsByHidAsync(HierarchyId id)
        {
          return _dataLoader.Context
              .GetOrAddBatchLoader<HierarchyId, IEnumerable<UserGroup>>(GetKey(nameof(LoadParentsByHidAsync)), GetParentsAsync)
              .LoadAsync(id)
              .GetResultAsync();
        }

        /// <summary>
        /// The repository call runs once for the whole batch, and each group's Members property is
        /// then read as its result.
        /// </summary>
        private async Task<IDictionary<UserGroup, IEnumerable<UserGroupMember>>> GetMembersAsync(IEnumerable<UserGroup> instances)
        {
            await _repository.LoadMembersAsync(instances);

            var dict = new Dictionary<UserGroup, IEnumerable<UserGroupMember>>();

            foreach (var instance in instances)
            {
                dict[instance] = instance.Members;
            }

            return dict;
        }

        private async Task<IDictionary<HierarchyId, IEnumerable<UserGroup>>> GetParentsAsync(IEnumerable<HierarchyId> ids)
        {
            // The ids from every requested path are gathered so that one FindAsync query covers
            // the whole batch.
            var ugIds = ids.SelectMany(x => x.Ids.Values);
            var userGroups = await _repository.FindAsync(x => ugIds.Contains(x.Id));

            var dict = new Dictionary<HierarchyId, IEnumerable<UserGroup>>();

            foreach (var id in ids)
            {
                // The first Level - 1 ids are taken as the parents: for Level 3 with ids [5, 8,
                // 12] the parents are groups 5 and 8, and Level 1 yields none.
                var parentIds = id.Ids.Values.Take(id.Level - 1);
                var parentGroups = userGroups.Where(x => parentIds.Contains(x.Id));

                dict.Add(id, parentGroups);
            }

            return dict;
        }
    }
}
