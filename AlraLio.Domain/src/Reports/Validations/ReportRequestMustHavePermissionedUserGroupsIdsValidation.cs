/*
 * Fails a report request of any subtype when PermissionedUserGroupsIds is null or empty.
 * Individual ids are not checked here.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportRequestMustHavePermissionedUserGroupsIdsValidation<T> : Validation<T> where T : ReportRequest
    {
        public override ValidationResult Validate(T instance)
        {
            // This is a presence check only; ids that name no existing group still pass.
            return new ValidationResult(
                new ValidationItem(
                    nameof(ReportRequest.PermissionedUserGroupsIds),
                    !instance.PermissionedUserGroupsIds.IsNullOrEmpty(),
                    "Os grupos de usuários com permissão são obrigatórios"));
        }
    }
}
