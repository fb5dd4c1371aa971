/*
 * Checks that a report log's ReportRequestId points to a report request that exists in the
 * repository. A failure is reported under the ReportRequest member name.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportLogMustHaveReportRequestRelatedValidation : Validation<ReportLog>
    {
        private readonly IRepository<ReportRequest> _reportsRequests;

        public ReportLogMustHaveReportRequestRelatedValidation(IRepository<ReportRequest> reportsRequests)
        {
            _reportsRequests = reportsRequests ?? throw new ArgumentNullException(nameof(reportsRequests));
        }

        public override ValidationResult Validate(ReportLog instance)
        {
            // The check runs against the repository on each call, so it reflects the stored data
            // at that time.
            return new ValidationResult(
                new ValidationItem(nameof(ReportLog.ReportRequest), _reportsRequests.Exists(instance.ReportRequestId),
                    "É necessário ter uma requisição relacionada"));
        }
    }
}
