/*
 * Cleans up activity headers when a user group is marked deleted. Execute loops over the headers
 * fetched for that group's id and checks the permissions the other groups still hold. It then
 * either removes the header, makes every remaining group an owner, or just drops the deleted
 * group's entry. Edits go through the header manager's Edit callback, and the group's permission
 * row is then removed through the permissions repository.
 */
using System;
using System.Linq;
using AlraLio;
using AlraLio.Domain;


namespace AlraLio.Domain.Identity.Events
{
    using AlraLio.Core.Domain.Events;
    using AlraLio.Core.Domain.Repositories;
    using AlraLio.Core.Domain.Services;
    using AlraLio.Core.Events;
    using AlraLio.Domain.Activities.Builders;
    using AlraLio.Domain.Activities.Entities;
    using AlraLio.Domain.Identity.Entities;

    public partial class OnUserGroupDeletedDeleteActivities : IEventHandler<EntityModified<UserGroup>>
    {
        private readonly IRepository<ActivityUserGroupPermissions> _permissions;
        private readonly IRepository<ActivityHeader> _headers;
        private readonly Core.Domain.Services.IManager<ActivityHeader, ActivityHeaderBuilder> _headersManager;

        public OnUserGroupDeletedDeleteActivities(
            IRepository<ActivityUserGroupPermissions> permissions,
            IRepository<ActivityHeader> headers,
            Core.Domain.Services.IManager<ActivityHeader, ActivityHeaderBuilder> headersManager)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
            _headersManager = headersManager ?? throw new ArgumentNullException(nameof(headersManager));
        }

        public void Execute(EntityModified<UserGroup> args)
        {
            // The handler receives every modification of a group, so cleanup runs only when
            // DeletedAt has been set; other edits are ignored.
            if (args.Entity.DeletedAt.HasValue)
            {
                var userGroupId = args.Entity.Id;
                var activityHeaders = GetActivityHeaders(userGroupId);
                foreach (var header in activityHeaders)
                {
                    // ToArray fixes the surviving permissions before the header is edited below.
                    // Example: a header shared by deleted group 5 (owner) and group 7 (not owner)
                    // leaves [7].
                    var permissions = header.UserGroupPermissions
                        .Where(x => x.UserGroupId != userGroupId).ToArray();
                    // If the deleted group was the only one with access, no group could reach the
                    // header any more, so the whole header is removed; the separate permission
                    // removal below is skipped on this path.
                    if (HasntAnyUserGroupPermission(permissions))
                    {
                        DeleteActivityHeader(header);
                    }
                    else
                    {
                        // In the example, group 7 is not an owner, so every remaining group is
                        // promoted to owner, which keeps at least one owner on the header.
                        if (HasntAnyOwnerUserGroup(permissions))
                        {
                            SetOthersUserGroupAsOwner(header, userGroupId, permissions);
                        }
                        else
                        {
                            RemoveUserGroupPermission(header, userGroupId);
                        }
                        // Runs on both non-delete paths after the manager edit, removing the
                        // stored row for this group and header.
                        _permissions.Remove(x => x.UserGroupId == userGroupId && x.ActivityHeaderId == header.Id);
                    }
                }
            }
        }

        private void SetOthersUserGroupAsOwner(ActivityHeader header, long userGroupIdToRemove,
            System.Collections.Generic.IEnumerable<ActivityUserGroupPermissions> permissions)
            => _headersManager.Edit(header.Id, x => 
            {
                x.RemoveUserGroupPermissions(y=> y.UserGroupId == userGroupIdToRemove);
                foreach (var permission in permissions)
                {
                    x.AddOrUpdateUserGroupPermissions(permission.UserGroupId, y => 
                    {
                        y.AsOwner();
                    });
                }
            });

        private void RemoveUserGroupPermission(ActivityHeader header, long userGroupId)
            => _headersManager.Edit(header.Id, x => 
            {
                x.RemoveUserGroupPermissions(y=> y.UserGroupId == userGroupId);
            });

        private void DeleteActivityHeader(ActivityHeader header)
            => _headers.Remove(header);

        private static bool HasntAnyOwnerUserGroup(System.Collections.Generic.IEnumerable<ActivityUserGroupPermissions> permissions)
            => !permissions.Any(x => x.IsOwner());

        private static bool HasntAnyUserGroupPermission(System.Collections.Generic.IEnumerable<ActivityUserGroupPermissions> permissions)
            => !permissions.Any();
    }
}
