using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Caching;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Repositories;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Domain.Identity.Services
{
    /// <summary>
    /// Class that represents the implementation of the user group access manager, which manages caching as well
    /// </summary>
    public class UserGroupAccessManager
        : IUserGroupAccessManager,
        IEventHandler<EntityDeleted<UserGroup>>,
        IEventHandler<EntityCreated<UserGroupMember>>,
        IEventHandler<EntityModified<UserGroupMember>>,
        IEventHandler<EntityDeleted<UserGroupMember>>
    {
        // ===============================================
        //                 Dependencies
        // ===============================================

        /// <summary>
        /// Represents the user group repository
        /// </summary>
        private readonly IRepository<UserGroup> _groups;

        /// <summary>
        /// Represents the user group member repository
        /// </summary>
        private readonly IRepository<UserGroupMember> _members;

        /// <summary>
        /// Represents the singleton cache
        /// </summary>
        private readonly ISingletonCache<Lazy<IEnumerable<UserGroupAccess>>> _cache;

        // ===============================================
        //                 Constructors
        // ===============================================

        /// <summary>
        /// Initializes a new instance of the user group access manager
        /// </summary>
        /// <param name="groups">User groups</param>
        /// <param name="members">User group members</param>
        /// <param name="cache">Singleton cache</param>
        public UserGroupAccessManager(
            IRepository<UserGroup> groups,
            IRepository<UserGroupMember> members,
            ISingletonCache<Lazy<IEnumerable<UserGroupAccess>>> cache)
        {
            _groups = groups ?? throw new ArgumentNullException(nameof(groups));
            _members = members ?? throw new ArgumentNullException(nameof(members));
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        // ===============================================
        //                   Helpers
        // ===============================================

        /// <summary>
        /// Gets the unique cache key of the provider user identifier
        /// </summary>
        /// <param name="userId">Identifier as integer</param>
        /// <returns>Unique cache key</returns>
        private static object GetCacheKey(long userId)
        {
            return new
            {
                CacheEntryType = "userGroupAccess",
                UserId = userId
            };
        }

        // ===============================================
        //                  Get Methods
        // ===============================================

        /// <summary>
        /// Gets a dictionary of access profiles by user IDs
        /// </summary>
        /// <param name="ids">User IDs</param>
        /// <returns>Dictionary</returns>
        public IDictionary<long, IEnumerable<UserGroupAccess>> GetByUserId(params long[] ids)
        {
            return ids.Distinct().ToDictionary(key => key, value => GetByUserId(value));
        }

        /// <summary>
        /// Gets a dictionary of access profiles by user
        /// </summary>
        /// <param name="users">Users</param>
        /// <returns>Dictionary</returns>
        public IDictionary<User, IEnumerable<UserGroupAccess>> GetByUser(params User[] users)
        {
            // Get by user ID
            var dictionary = GetByUserId(users.Select(x => x.Id).ToArray());

            // Return list
            var result = new Dictionary<User, IEnumerable<UserGroupAccess>>();
            foreach (var user in users)
            {
                result[user] = dictionary[user.Id];
            }
            return result;
        }

        /// <summary>
        ///     Gets the access profile of an use given its identifier
        /// </summary>
        /// <param name="id">Identifier</param>
        /// <returns>IEnumerable{UserGroupAccess}</returns>
        public IEnumerable<UserGroupAccess> GetByUserId(long id)
        {
            // Get cached value
            var stackKey = GetCacheKey(id);
            var cached = _cache.Get(stackKey);
            if (cached != null)
            {
                return cached.Value;
            }
            
            // Set to cache
            var result = _cache
                .Set(stackKey, new Lazy<IEnumerable<UserGroupAccess>>(() => GetByUserIdInternal(id)), opts =>
                {
                    opts.TimeToLive = TimeSpan.FromHours(1);
                })
                .Value
                .Value;

            // Return
            return result;
        }

        /// <summary>
        ///     Gets the access profile of an use given its identifier
        /// </summary>
        /// <param name="userId">Identifier</param>
        /// <returns>IEnumerable{UserGroupAccess}</returns>
        private IEnumerable<UserGroupAccess> GetByUserIdInternal(long userId)
        {
            // Declare
            var result = new List<UserGroupAccess>();

            // Declare groups
            var groups = _members
                .Find(x => x.UserId == userId)
                .Where(x =>
                {
                    var entry = _members.Entry(x);
                    if (entry == null)
                    {
                        return true;
                    }
                    return entry.State != Microsoft.EntityFrameworkCore.EntityState.Deleted;
                })
                .ToList();

            // Get ids
            var ids = groups.Select(x => x.UserGroupId).ToArray();

            // Get hierarchy for each
            foreach (var group in _groups.GetHierarchy(ids))
            {
                result.Add(new UserGroupAccess(group, groups));
            }

            // Resullt
            return result;
        }

        /// <summary>
        /// Gets a collection of user group access instances for the input users
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>User group access instances</returns>
        public IEnumerable<UserGroupAccess> GetByUser(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            return GetByUserId(user.Id);
        }

        /// <summary>
        /// Clears the cache of the provided user ID
        /// </summary>
        /// <param name="userId">User identifier</param>
        private void ClearCacheByUserId(long userId)
        {
            // Get key
            var stackKey = GetCacheKey(userId);

            // Set to cache
            _cache.Set(stackKey, new Lazy<IEnumerable<UserGroupAccess>>(() => GetByUserIdInternal(userId)), opts =>
            {
                opts.TimeToLive = TimeSpan.FromSeconds(1);
            });
        }

        // ===============================================
        //                 Event Handlers
        // ===============================================

        /// <summary>
        /// Handles the event: <see cref="EntityCreated{TEntity}"/>
        /// </summary>
        /// <param name="args">User group member created event arguments</param>
        public void Execute(EntityCreated<UserGroupMember> args)
        {
            ClearCacheByUserId(args.Entity.UserId);
        }

        /// <summary>
        /// Handles the event: <see cref="EntityModified{TEntity}"/>
        /// </summary>
        /// <param name="args">User group member modified event arguments</param>
        public void Execute(EntityModified<UserGroupMember> args)
        {
            ClearCacheByUserId(args.Entity.UserId);
        }

        /// <summary>
        /// Handles the event: <see cref="EntityDeleted{TEntity}"/>
        /// </summary>
        /// <param name="args">User group member deleted event arguments</param>
        public void Execute(EntityDeleted<UserGroupMember> args)
        {
            ClearCacheByUserId(args.Entity.UserId);
        }

        /// <summary>
        /// Handles the event: <see cref="EntityDeleted{TEntity}"/>
        /// </summary>
        /// <param name="args">User group deleted event arguments</param>
        public void Execute(EntityDeleted<UserGroup> args)
        {
            // Clear cache manually, since the direct access has been deleted
            _groups.LoadMembers(args.Entity);
            foreach (var member in args.Entity.Members)
            {
                ClearCacheByUserId(member.UserId);
            }
        }
    }
}
