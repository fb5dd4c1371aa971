/*
 * Builds report log permission records for a user group and ties them to a report log, either by
 * id or by entity.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Validations;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Builders
{
    public class ReportLogUserGroupPermissionsBuilder : EntityUserGroupPermissionsBuilder<ReportLogUserGroupPermissions>
    {
        public ReportLogUserGroupPermissionsBuilder(IEntityBuilderServices<ReportLogUserGroupPermissions> services)
            : base(services)
        {
        }

        /// <summary>
        /// Replaces the inherited validations with a user-group check only; a fresh collection is
        /// built on every read, so types added to the returned collection do not persist.
        /// </summary>
        protected override ValidationCollection<ReportLogUserGroupPermissions> Validations
        {
            get
            {
                var validations = new ValidationCollection<ReportLogUserGroupPermissions>();
                validations.Types = new[]
                {
                    typeof(UserGroupRelatedValidation<ReportLogUserGroupPermissions>)
                };

                return validations;
            }
        }

        public ReportLogUserGroupPermissionsBuilder WithReportLog(ReportLog reportLog)
        {
            Instance.ReportLog = reportLog;
            // reportLog must not be null, since its Id is read here.
            return WithReportLogId(reportLog.Id);
        }

        public ReportLogUserGroupPermissionsBuilder WithReportLogId(long reportLogId)
        {
            Instance.ReportLogId = reportLogId;
            return this;
        }

        /// <summary>
        /// Routes the base builder's generic entity id to ReportLogId.
        /// </summary>
        public override EntityUserGroupPermissionsBuilder<ReportLogUserGroupPermissions> WithEntityId(long entityId)
        {
            return WithReportLogId(entityId);
        }
    }
}
