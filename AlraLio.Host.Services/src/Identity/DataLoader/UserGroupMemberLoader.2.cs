/*
 * Batches user-group membership lookups for GraphQL resolvers: all members of a group, one user's
 * membership in one group, and all memberships of a user. Each method queues a key on a batch
 * loader stored in the request's data loader context. The group query goes to the repository,
 * while both per-user lookups go through the access control service's membership map keyed by user
 * id.
 */
using GraphQL;
using GraphQL.DataLoader;

using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Providers.GraphQL.DataLoaders;

using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using System;

namespace AlraLio.Host.Services.Identity.DataLoader
{
  public class UserGroupMemberLoader : EntityLoader<UserGroupMember>, IUserGroupMemberLoader
  {
    private readonly IUserGroupAccessControl _accessControl;

    public UserGroupMemberLoader(IRepository<UserGroupMember> repository, IDataLoaderContextAccessor dataLoader, IUserGroupAccessControl accessControl)
        : base(repository, dataLoader)
    {
      _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
    }

    public Task<IEnumerable<UserGroupMember>> LoadUserGroupMembersAsync(long userGroupId)
    {
      return _dataLoader.Context
          .GetOrAddBatchLoader<long, IEnumerable<UserGroupMember>>(GetKey(nameof(LoadUserGroupMembersAsync)),
              async (ids) => {
                  var dict = new Dictionary<long, IEnumerable<UserGroupMember>>();
                  // One query fetches the members of every requested group, and groups with no
                  // rows get an empty array rather than a missing key.
                  var instances = await _repository.FindAsync(x => ids.Contains(x.UserGroupId));

                  var grups = instances.GroupBy(x => x.UserGroupId);

                  foreach (var id in ids)
                      dict[id] = grups.FirstOrDefault(x => x.Key == id)?.ToArray() ?? Array.Empty<UserGroupMember>();

                  return dict;
              })
          .LoadAsync(userGroupId)
          .GetResultAsync();
    }

    public Task<UserGroupMember> LoadMembershipAsync(long userGroupId, long userId)
    {
      return _dataLoader.Context
          .GetOrAddBatchLoader<(long, long), UserGroupMember>(GetKey(nameof(LoadMembershipAsync)),
              async (keyValuePairs) => 
              {
                var dict = new Dictionary<(long, long), UserGroupMember>();

                // Keys are (group id, user id) pairs; only the user ids are sent for the map, and
                // the group id then picks the first matching membership, or null when the user has
                // none in that group.
                var map = await _accessControl.GetUserGroupMembershipMapByUserIdAsync(keyValuePairs.Select(x => x.Item2));

                foreach (var pair in keyValuePairs)
                {
                    dict[pair] = map[pair.Item2].FirstOrDefault(x => x.UserGroupId == pair.Item1);
                }

                return dict;
              })
          .LoadAsync((userGroupId, userId))
          .GetResultAsync();
    }

    public Task<IEnumerable<UserGroupMember>> LoadMembershipsByUserIdAsync(long id)
    {
      // The access control method already returns a dictionary from user id to memberships, so it
      // serves directly as the batch fetch.
      return _dataLoader.Context
          .GetOrAddBatchLoader<long, IEnumerable<UserGroupMember>>(GetKey(nameof(LoadMembershipsByUserIdAsync)),
              _accessControl.GetUserGroupMembershipMapByUserIdAsync)
          .LoadAsync(id)
          .GetResultAsync();
    }
  }
}
