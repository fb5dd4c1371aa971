/*
 * Reports what the calling user may do with one schedule. The canDelete, canManagePermissions and
 * canModify fields each ask IEntityAccessControl about the current user and the schedule's Id.
 * ScheduleType's currentUser field supplies the schedule as the source.
 */
using GraphQL.Types;
using System;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Host.Services.Schedules.Types
{
    internal class ScheduleUserMetaType : ObjectGraphType<Schedule>
    {
        private readonly IEntityAccessControl<Schedule> _accessControl;
        /// <summary>
        /// Lazy, so the user context is resolved only when a permission field actually runs, not
        /// when this graph type is constructed.
        /// </summary>
        private readonly Lazy<IUserContext> _userContext;

        /// <summary>
        /// Chains to the private constructor to register the fields first. The resolvers read both
        /// fields only at query time, after this body has assigned them.
        /// </summary>
        public ScheduleUserMetaType(
            IEntityAccessControl<Schedule> accessControl,
            Lazy<IUserContext> userContext)
            : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        private ScheduleUserMetaType()
        {
            // Each of the three checks is a separate async access-control call made with the same
            // current user.
            Field<BooleanGraphType, bool>("canDelete")
                .ResolveAsync(context => _accessControl.UserCanDeleteAsync(_userContext.Value.CurrentUser, context.Source.Id));

            Field<BooleanGraphType, bool>("canManagePermissions")
                .ResolveAsync(context => _accessControl.UserCanManagePermissionsAsync(_userContext.Value.CurrentUser, context.Source.Id));

            Field<BooleanGraphType, bool>("canModify")
                .ResolveAsync(context => _accessControl.UserCanModifyAsync(_userContext.Value.CurrentUser, context.Source.Id));
        }
    }
}
