/*
 * Requires a report log with Error status to carry an error message. Logs with any other status
 * pass no matter what ErrorMessage holds.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.ValueObjects;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportLogMustHaveErrorMessageWhenErrorStatusValidation : Validation<ReportLog>
    {
        public override ValidationResult Validate(ReportLog instance)
        {
            return new ValidationResult(
                new ValidationItem(nameof(ReportLog.ErrorMessage), MustHaveErrorMessageWhenErrorStatus(instance), 
                    "É necessário ter uma mensagem de erro quando o status é falha"));
        }

        private bool MustHaveErrorMessageWhenErrorStatus(ReportLog instance)
        {
            // A log in Error status passes only with a non-blank message, so an error message of
            // "" or " " fails.
            if (instance.Status != ReportLogStatus.Error)
            {
                return true;
            }
            return !String.IsNullOrWhiteSpace(instance.ErrorMessage);
        }
    }
}
