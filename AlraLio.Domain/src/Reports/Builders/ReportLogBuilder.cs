/*
 * Builds and edits report log entities: it sets the creation time, links the log to its report
 * request, moves its status between processing, error and success, and manages per-user-group
 * permission records. The error and success methods stamp FinishedAt, while MarkAsProcessing does
 * not. The permission methods first have the repository load the stored permissions and then look
 * them up by user group id, so edits apply to an existing log's saved permissions rather than to
 * an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.Repositories;
using AlraLio.Domain.Reports.ValueObjects;
using AlraLio.Domain.Reports.Validations;

namespace AlraLio.Domain.Reports.Builders
{
    public class ReportLogBuilder : EntityBuilder<ReportLog>
    {
        public ReportLogBuilder(IEntityBuilderServices<ReportLog> services)
            : base(services)
        {
            Validations.AddType<ReportLogMustHaveReportRequestRelatedValidation>();
            Validations.AddType<ReportLogMustHaveErrorMessageWhenErrorStatusValidation>();

            Instance.CreatedAt = System.DateTime.UtcNow.ToBrazilianDateTime();
        }

        public ReportLogBuilder WithReportRequest(ReportRequest reportRequest)
        {
            // A null request is ignored, leaving the relation unset.
            if (reportRequest != null)
            {
                Instance.ReportRequest = reportRequest;
                Instance.ReportRequestId = reportRequest.Id;
            }

            return this;
        }

        public ReportLogBuilder MarkAsProcessing()
        {
            Instance.Status = ReportLogStatus.Processing;
            return this;
        }

        public ReportLogBuilder MarkAsError(string errorMessage)
        {
            Instance.Status = ReportLogStatus.Error;
            Instance.ErrorMessage = errorMessage;
            Instance.FinishedAt = System.DateTime.UtcNow.ToBrazilianDateTime();
            return this;
        }

        public ReportLogBuilder MarkAsSuccess()
        {
            Instance.Status = ReportLogStatus.Success;
            Instance.FinishedAt = System.DateTime.UtcNow.ToBrazilianDateTime();
            return this;
        }

        /// <summary>
        /// Falls back to an empty list only when loading leaves the collection null, so callers can
        /// always search and add to it.
        /// </summary>
        private void EnsureUserGroupPermissionsIsLoaded()
        {
            _services.Repository.LoadUserGroupPermissions(Instance);

            if (Instance.UserGroupPermissions == null)
            {
                Instance.UserGroupPermissions = new List<ReportLogUserGroupPermissions>();
            }
        }

        public ReportLogBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // Only the first permission for the group is removed; a group with no permission
            // leaves the list unchanged.
            var permissions = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permissions != null)
            {
                Instance.UserGroupPermissions.Remove(permissions);
            }

            return this;
        }

        /// <summary>
        /// At most one record per user group is created here: an existing record is reused, and
        /// otherwise a new one gets the next generated id and both sides of the relation. The
        /// setter runs in either case, so calling this twice for the same group updates the same
        /// record.
        /// </summary>
        public ReportLogBuilder AddOrUpdateUserGroupPermissions(long userGroupId, System.Action<ReportLogUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var permissions = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permissions == null)
            {
                permissions = new ReportLogUserGroupPermissions(_services.IdentityGen.Next())
                {
                    ReportLog = Instance,
                    ReportLogId = Instance.Id,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(permissions);
            }

            setter(permissions);

            return this;
        }

        public ReportLogBuilder AddOwnerUserGroupPermissions(long userGroupId)
        {
            return AddOrUpdateUserGroupPermissions(userGroupId, permission =>
            {
                permission.AsOwner();
            });
        }
    }
}
