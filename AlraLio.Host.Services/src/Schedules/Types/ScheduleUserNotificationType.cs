/*
 * Exposes a user notification target as its UserId plus the User entity. The entity is loaded by
 * id through IEntityLoader only when the user field is selected.
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Schedules.Types
{
    internal class ScheduleUserNotificationType : ObjectGraphType<ScheduleUserNotification>
    {
        public ScheduleUserNotificationType(IEntityLoader<User> users)
        {
            Field<IdGraphType>("UserId")
                .Resolve(x => x.Source.UserId);

            Field<UserType, User>("user")
                .ResolveAsync(ctx => users.LoadByIdAsync(ctx.Source.UserId));
        }
    }
}
