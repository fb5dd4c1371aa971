/*
 * Checks that a template grants at least one user group the right to manage permissions, and
 * reports the outcome under the UserGroupPermissions member name.
 */
using System.Linq;

using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Templates.Validations
{
    public class TemplateMustHaveOneUserGroupWithPermissionsToManagement :
        Validation<Template>
    {
        public override ValidationResult Validate(Template instance)
        {
            // The `== true` comparison turns a null collection into false, so a template whose
            // UserGroupPermissions is null fails the check the same way an empty one does.
            return new ValidationResult(
                new ValidationItem(
                    nameof(instance.UserGroupPermissions),
                    instance.UserGroupPermissions?.Any(x => x.CanManagePermissions) == true,
                    "Template deve possuir ao menos um grupo com permissões de gerenciamento de permissões"
                    )
                );
        }
    }
}
