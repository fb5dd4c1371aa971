/*
 * Requires an environment to have at least one user group permission entry with
 * CanManagePermissions set. An empty permission list fails, since Any returns false when there are
 * no elements.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Validations
{
    public class EnvironmentShouldHaveOneGroupAllowedToChangePermissions : Validation<EnvironmentSettings>
    {
        public override ValidationResult Validate(EnvironmentSettings instance)
        {
            var result = instance.UserGroupPermissions.Any(x => x.CanManagePermissions);
            return new ValidationResult(new ValidationItem(nameof(instance.UserGroupPermissions), result, "Deve possuir ao menos um grupo permitido à editar permissões"));
        }
    }
}
