/*
 * Exposes a GraphQL mutation that queues a report request for a given version and set of user
 * groups, to be emailed to a list of addresses. The dependency-injected constructor chains to the
 * private one, which registers the field; the injected services are used only later, when the
 * resolver runs. The resolver reads the arguments and first requires the caller to belong to at
 * least one group at all. It then checks membership in every requested group. Only then does it
 * build an enqueued request through the manager and return the new request's id.
 */
using GraphQL;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Reports.Builders;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Host.Services.Activities.Generics.Helpers;

namespace AlraLio.Host.Services.Schedules
{
    public class ReportsModuleMutation : ObjectGraphType
    {
        /// <summary>
        /// Header whose raw value is copied into the report request as its auth token.
        /// </summary>
        public const string AUTH_HEADER_KEY = "Authorization";

        private readonly IAuthContextAccessor _authContextAccessor;
        private readonly IUserGroupAccessControl _userGroupAccessControl;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IManager<ReportByVersionAndUserGroupsRequest, ReportByVersionAndUserGroupsRequestBuilder> _reportByVersionAndUserGroupsRequestManager;

        /// <summary>
        /// Chains to the private constructor so the field exists before the injected services are
        /// stored; a null dependency fails at construction rather than at resolve time.
        /// </summary>
        public ReportsModuleMutation(IAuthContextAccessor authContextAccessor, IUserGroupAccessControl userGroupAccessControl, IHttpContextAccessor httpContextAccessor, IManager<ReportByVersionAndUserGroupsRequest, ReportByVersionAndUserGroupsRequestBuilder> reportByVersionAndUserGroupsRequestManager) :
            this()
        {
            _authContextAccessor = authContextAccessor ?? throw new System.ArgumentNullException(nameof(authContextAccessor));
            _userGroupAccessControl = userGroupAccessControl ?? throw new System.ArgumentNullException(nameof(userGroupAccessControl));
            _httpContextAccessor = httpContextAccessor ?? throw new System.ArgumentNullException(nameof(httpContextAccessor));
            _reportByVersionAndUserGroupsRequestManager = reportByVersionAndUserGroupsRequestManager ?? throw new System.ArgumentNullException(nameof(reportByVersionAndUserGroupsRequestManager));
        }

        private ReportsModuleMutation()
        {
            this.Field<IdGraphType, long>("scheduleReportByVersionAndUserGroups")
                .Description("Agenda um novo relatório que será enviado por email")
                .AddNonNullVersionArgument()
                .AddNonNullUserGroupIdInArgument()
                .Argument<NonNullGraphType<ListGraphType<StringGraphType>>>("sendTo", "Lista de emails que receberão o relatório")
                .ResolveAsync(ScheduleReportByVersionAndUserGroups);
        }

        /// <summary>
        /// Both membership checks run before anything is created, so a failed check leaves no
        /// request behind.
        /// </summary>
        private async Task<long> ScheduleReportByVersionAndUserGroups(IResolveFieldContext<object> arg)
        {
            var version = arg.GetVersionArgument();
            var userGroupsIds = arg.GetUserGroupIdInArgument();
            var sendTo = arg.GetArgument<IEnumerable<string>>("sendTo", default);

            var currentUser = _authContextAccessor.Context.CurrentUser;
            // This overload is synchronous and only checks that the auth context lists some group;
            // it does not look at the requested ids.
            ThrowIfCurrentUserDoesNotHaveAccessToAnyUserGroup(_authContextAccessor.Context.UserGroups);
            await ThrowIfCurrentUserDoesNotHaveAccessToAnyUserGroup(userGroupsIds, currentUser.Id);

            // This is a deferred LINQ query over the current user's memberships; it is enumerated
            // only when the builder or the request reads it.
            var permissionedUserGroupsIds = currentUser.UserGroupMembership.Select(x => x.UserGroupId);

            // The entity returned by Create is used only for its Id, which becomes the mutation's
            // result.
            return _reportByVersionAndUserGroupsRequestManager.Create(r =>
            {
                r.WithAuthToken(_httpContextAccessor.HttpContext.Request.Headers[AUTH_HEADER_KEY]);
                r.WithVersion(version);
                r.WithUserGroupsIds(userGroupsIds);
                r.WithPermissionedUserGroupsIds(permissionedUserGroupsIds);
                r.WithRequestedByUserDisplayName(currentUser.DisplayName);
                r.WithSendTo(sendTo);
                r.MarkAsEnqueued();
            }).Id;
        }

        private void ThrowIfCurrentUserDoesNotHaveAccessToAnyUserGroup(IEnumerable<UserGroup> currentUserUserGroups)
        {
            if (currentUserUserGroups == null || !currentUserUserGroups.Any())
            {
                throw new ValidationException("O usuário não é membro de um grupo");
            }
        }

        /// <summary>
        /// Stops at the first requested group the user is not a member of. An empty id list passes
        /// without any lookup, which leaves the earlier context check as the only group
        /// requirement.
        /// </summary>
        private async Task ThrowIfCurrentUserDoesNotHaveAccessToAnyUserGroup(IEnumerable<long> userGroupsIds, long userId)
        {
            foreach (var userGroupId in userGroupsIds)
            {
                if (!await _userGroupAccessControl.UserIsMemberAsync(userGroupId, userId))
                {
                    throw new ValidationException("O usuário não é membro de um grupo");
                }
            }
        }
    }
}
