/*
 * Builds and edits a Server through fluent setters that each return the builder, and registers
 * name and permission-group validations on construction. Every permission operation first calls
 * EnsureUserGroupPermissionsIsLoaded. That method asks the repository to load the collection and
 * substitutes an empty list when it is still null, so later lookups, additions and removals never
 * touch a null collection. Permission entries are matched by UserGroupId, and new ones get their
 * id from the identity generator.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Domain.Servers.Repositories;
using AlraLio.Domain.Servers.Validations;

namespace AlraLio.Domain.Servers.Builders
{
    public class ServerBuilder : EntityBuilder<Server>
    {
        public ServerBuilder(IEntityBuilderServices<Server> services) : base(services)
        {
            Validations.AddType<ServerNameValidation>();
            Validations.AddType<ServerShouldHaveOneGroupAllowedToChangePermissions>();
        }

        public ServerBuilder SetName(string name)
        {
            Instance.Name = name;
            return this;
        }

        public ServerBuilder SetDescription(string description)
        {
            Instance.Description = description;
            return this;
        }

        private void EnsureUserGroupPermissionsIsLoaded()
        {
            _services.Repository.LoadUserGroupPermissions(Instance);
            if (Instance.UserGroupPermissions is null)
            {
                Instance.UserGroupPermissions = new List<ServerUserGroupPermissions>();
            }
        }

        public ServerBuilder RemoveUserGroupPermissions(System.Func<ServerUserGroupPermissions, bool> predicate)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // ToList copies the matches first, because removing items while enumerating the live
            // collection through Where would throw.
            Instance.UserGroupPermissions
                .Where(predicate)
                .ToList()
                .ForEach(item =>
                {
                    Instance.UserGroupPermissions.Remove(item);
                });

            return this;
        }

        public ServerBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // Only the first entry for the group is removed; when none exists the call does
            // nothing.
            var entity = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);

            if (entity is not null)
            {
                Instance.UserGroupPermissions.Remove(entity);
            }

            return this;
        }

        public ServerBuilder RemoveUserGroupPermissions(IEnumerable<long> userGroupIds)
        {
            // Each id runs the single-id overload, which repeats the load check every time; ids
            // without an entry are skipped.
            if (!userGroupIds.IsNullOrEmpty())
            {
                foreach (var userGroupId in userGroupIds)
                {
                    RemoveUserGroupPermissions(userGroupId);
                }
            }

            return this;
        }

        public ServerBuilder RemoveUserGroupPermissions(params long[] userGroupIds) => RemoveUserGroupPermissions(userGroupIds.AsEnumerable());

        public ServerBuilder AddOrUpdateUserGroupPermissions(long userGroupId, System.Action<ServerUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var entity = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (entity is null)
            {
                // A missing entry is created already linked to this server by both navigation and
                // ServerId, so the setter below always receives an entry that is in the
                // collection.
                entity = new ServerUserGroupPermissions(_services.IdentityGen.Next())
                {
                    Server = Instance,
                    ServerId = Instance.Id,
                    UserGroupId = userGroupId
                };
                Instance.UserGroupPermissions.Add(entity);
            }

            setter.Invoke(entity);
            return this;
        }

        public ServerBuilder AddOwnerUserGroupPermissions(long userGroupId)
        {
            return AddOrUpdateUserGroupPermissions(userGroupId, permission =>
            {
                permission.AsOwner();
            });
        }
    }
}
