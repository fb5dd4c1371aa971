/*
 * Rejects a version-and-user-group report request whose Version is null, empty or only whitespace,
 * reporting the error against the Version member.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportByVersionAndUserGroupsRequestMustHaveVersionValidation : Validation<ReportByVersionAndUserGroupsRequest>
    {
        public override ValidationResult Validate(ReportByVersionAndUserGroupsRequest instance)
        {
            // A value such as "  " counts as missing, since it is only whitespace.
            return new ValidationResult(
                new ValidationItem(
                    nameof(ReportByVersionAndUserGroupsRequest.Version),
                    !String.IsNullOrWhiteSpace(instance.Version),
                    "Versão é obrigatória."));
        }
    }
}
