/*
 * Requires a report request of any subtype to have a RequestedByUserDisplayName that isn't null,
 * empty or whitespace.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportRequestMustHaveRequestedByUserDisplayNameValidation<T> : Validation<T> where T : ReportRequest
    {
        public override ValidationResult Validate(T instance)
        {
            // A name of only spaces fails, the same as a missing name.
            return new ValidationResult(
                new ValidationItem(nameof(ReportRequest.RequestedByUserDisplayName), !String.IsNullOrWhiteSpace(instance.RequestedByUserDisplayName),
                    "O nome de usuário da requisição é obrigatório"));
        }
    }
}
