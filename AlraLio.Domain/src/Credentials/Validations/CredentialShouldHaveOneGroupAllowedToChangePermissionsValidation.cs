/*
 * Requires that a credential keep at least one user group permission with CanManagePermissions
 * set, so its permissions can still be edited.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Domain.Credentials.Validations
{
    public class CredentialShouldHaveOneGroupAllowedToChangePermissionsValidation<T> : IValidation<T> where T : Credential
    {
        public bool IsValid(T instance)
        {
            return Validate(instance).IsValid;
        }

        public ValidationResult Validate(T instance)
        {
            return new ValidationResult(
                new ValidationItem(nameof(Credential.UserGroupPermissions), HasAnyGroupAllowedToChangePermissions(instance), "Deve possuir ao menos um grupo permitido à editar permissões")
            );
        }

        private static bool HasAnyGroupAllowedToChangePermissions(T instance)
        {
            // A null or empty collection fails outright; the null check keeps Any from being
            // called on null. Otherwise one group with CanManagePermissions is enough.
            if (instance.UserGroupPermissions is null || !instance.UserGroupPermissions.Any())
            {
                return false;
            }

            return instance.UserGroupPermissions.Any(x => x.CanManagePermissions);
        }
    }
}
