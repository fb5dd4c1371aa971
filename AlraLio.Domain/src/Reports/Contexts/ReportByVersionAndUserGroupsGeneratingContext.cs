/*
 * Tracks one run of a version-and-user-groups report: it loads the request, marks it processing
 * and opens a report log, then closes both on success or error. PrepareAsync must run first
 * because it fills the request and log fields that the two marking methods read. Each method
 * commits its edits through the unit of work in a single save at its end.
 */
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.UoW;
using AlraLio.Domain.Reports.Builders;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Contexts
{
    public class ReportByVersionAndUserGroupsGeneratingContext : IReportGeneratingContext<ReportByVersionAndUserGroupsRequest>
    {
        private ReportByVersionAndUserGroupsRequest _request;
        private ReportLog _reportLog;

        private readonly IManager<ReportByVersionAndUserGroupsRequest, ReportByVersionAndUserGroupsRequestBuilder> _manager;
        private readonly IManager<ReportLog, ReportLogBuilder> _reportLogManager;
        private readonly IUnitOfWork _unitOfWork;

        public ReportByVersionAndUserGroupsGeneratingContext(IManager<ReportByVersionAndUserGroupsRequest, ReportByVersionAndUserGroupsRequestBuilder> manager, IManager<ReportLog, ReportLogBuilder> reportLogManager, IUnitOfWork unitOfWork)
        {
            _manager = manager ?? throw new System.ArgumentNullException(nameof(manager));
            _reportLogManager = reportLogManager ?? throw new System.ArgumentNullException(nameof(reportLogManager));
            _unitOfWork = unitOfWork ?? throw new System.ArgumentNullException(nameof(unitOfWork));
        }

        public async Task PrepareAsync(long reportRequestId)
        {
            // The loaded request is kept in _request because the log below links to it and takes
            // its permitted group ids.
            _request = await _manager.Repository.FindAsync(reportRequestId);

            await _manager.EditAsync(_request.Id, r =>
            {
                r.MarkAsProcessing();
            });

            _reportLog = _reportLogManager.Create(r =>
            {
                r.WithReportRequest(_request);
                r.MarkAsProcessing();
                // Each permitted user group of the request becomes an owner of the log, with one
                // call per id.
                AddReportLogUserPermissions(r, _request.PermissionedUserGroupsIds);
            });

            await _unitOfWork.SaveChangesAsync();
        }

        private void AddReportLogUserPermissions(ReportLogBuilder builder, System.Collections.Generic.IEnumerable<long> permissionedUserGroupsIds)
        {
            foreach (var id in permissionedUserGroupsIds)
            {
                builder.AddOwnerUserGroupPermissions(id);
            }
        }

        public async Task MarkAsErrorAsync(string errorMessage)
        {
            // On error the request is still marked Done; the failure and its message are recorded
            // only on the report log.
            await _manager.EditAsync(_request.Id, r =>
            {
                r.MarkAsDone();
            });

            await _reportLogManager.EditAsync(_reportLog.Id, r =>
            {
                r.MarkAsError(errorMessage);
            });

            await _unitOfWork.SaveChangesAsync();
        }

        public async Task MarkAsSuccessAsync()
        {
            await _manager.EditAsync(_request.Id, r =>
            {
                r.MarkAsDone();
            });

            await _reportLogManager.EditAsync(_reportLog.Id, r =>
            {
                r.MarkAsSuccess();
            });

            // The request edit and the log edit are saved together in this one call.
            await _unitOfWork.SaveChangesAsync();
        }
    }
}
