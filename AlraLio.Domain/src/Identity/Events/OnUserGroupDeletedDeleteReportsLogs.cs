/*
 * Cleans up report logs when a user group is marked deleted. Each report log fetched for the
 * group's id is checked against the permissions of the other groups. With none left, the log is
 * removed. With no owner among them, all are made owners. Otherwise only the deleted group's
 * permission is dropped. Only the report log manager and a permissions repository are injected, so
 * removals of whole logs also go through the manager's repository.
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
    using AlraLio.Domain.Reports.Builders;
    using AlraLio.Domain.Reports.Entities;
    using AlraLio.Domain.Identity.Entities;

    public partial class OnUserGroupDeletedDeleteReportsLogs : IEventHandler<EntityModified<UserGroup>>
    {
        private readonly IRepository<ReportLogUserGroupPermissions> _permissions;
        private readonly Core.Domain.Services.IManager<ReportLog, ReportLogBuilder> _reportLogManager;

        public OnUserGroupDeletedDeleteReportsLogs(
            IRepository<ReportLogUserGroupPermissions> permissions,
            Core.Domain.Services.IManager<ReportLog, ReportLogBuilder> reportLogsManager)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _reportLogManager = reportLogsManager ?? throw new ArgumentNullException(nameof(reportLogsManager));
        }

        public void Execute(EntityModified<UserGroup> args)
        {
            // Any change to a group reaches this handler; only one carrying a DeletedAt value
            // starts cleanup.
            if (args.Entity.DeletedAt.HasValue)
            {
                var userGroupId = args.Entity.Id;
                var reportsLogs = GetReportsLogs(userGroupId);
                foreach (var reportLog in reportsLogs)
                {
                    // Materialized before any edit so the decision uses a fixed set. Example:
                    // deleted group 3 holding {3 owner, 4 owner} leaves [4], which already has an
                    // owner.
                    var permissions = reportLog.UserGroupPermissions
                        .Where(x => x.UserGroupId != userGroupId).ToArray();
                    if (HasntAnyUserGroupPermission(permissions))
                    {
                        DeleteReportLog(reportLog);
                    }
                    else
                    {
                        // In the example group 4 is an owner, so the else branch only removes
                        // group 3's entry; promotion happens only when no remaining group owns the
                        // log.
                        if (HasntAnyOwnerUserGroup(permissions))
                        {
                            SetOthersUserGroupAsOwner(reportLog, userGroupId, permissions);
                        }
                        else
                        {
                            RemoveUserGroupPermission(reportLog, userGroupId);
                        }
                        // Runs on both non-delete paths after the manager edit and removes the row
                        // tying this group to the report log.
                        _permissions.Remove(x => x.UserGroupId == userGroupId && x.ReportLogId == reportLog.Id);
                    }
                }
            }
        }

        private void SetOthersUserGroupAsOwner(ReportLog reportLog, long userGroupIdToRemove,
            System.Collections.Generic.IEnumerable<ReportLogUserGroupPermissions> permissions)
            => _reportLogManager.Edit(reportLog.Id, x => 
            {
                x.RemoveUserGroupPermissions(userGroupIdToRemove);
                foreach (var permission in permissions)
                {
                    x.AddOrUpdateUserGroupPermissions(permission.UserGroupId, y => 
                    {
                        y.AsOwner();
                    });
                }
            });

        private void RemoveUserGroupPermission(ReportLog reportLog, long userGroupId)
            => _reportLogManager.Edit(reportLog.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupId);
            });

        /// <summary>
        /// Uses the repository exposed by the manager, since no separate report log repository is
        /// injected.
        /// </summary>
        private void DeleteReportLog(ReportLog reportLog)
            => _reportLogManager.Repository.Remove(reportLog);

        private static bool HasntAnyOwnerUserGroup(System.Collections.Generic.IEnumerable<ReportLogUserGroupPermissions> permissions)
            => !permissions.Any(x => x.IsOwner());

        private static bool HasntAnyUserGroupPermission(System.Collections.Generic.IEnumerable<ReportLogUserGroupPermissions> permissions)
            => !permissions.Any();
    }
}
