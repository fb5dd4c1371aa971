/*
 * Exposes a user-group notification target, giving both the raw UserGroupId and the resolved
 * UserGroup entity.
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Schedules.Types
{
    internal class ScheduleUserGroupNotificationType : ObjectGraphType<ScheduleUserGroupNotification>
    {
        public ScheduleUserGroupNotificationType(IEntityLoader<UserGroup> userGroups)
        {
            Field<IdGraphType>("UserGroupId")
                .Resolve(x => x.Source.UserGroupId);

            // The injected loader is captured by this resolver and called only when userGroup is
            // selected in the query.
            Field<UserGroupType, UserGroup>("userGroup")
                .ResolveAsync(ctx => userGroups.LoadByIdAsync(ctx.Source.UserGroupId));
        }
    }
}
