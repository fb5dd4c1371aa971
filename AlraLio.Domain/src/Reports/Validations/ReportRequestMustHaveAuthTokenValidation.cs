/*
 * Requires any report request type to carry an AuthToken that isn't null, empty or whitespace.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportRequestMustHaveAuthTokenValidation<T> : Validation<T> where T : ReportRequest
    {
        /// <summary>
        /// The generic parameter lets one class validate every ReportRequest subtype.
        /// </summary>
        public override ValidationResult Validate(T instance)
        {
            return new ValidationResult(
                new ValidationItem(
                    nameof(ReportRequest.AuthToken),
                    !String.IsNullOrWhiteSpace(instance.AuthToken),
                    "O token de autenticação é obrigatório"));
        }
    }
}
