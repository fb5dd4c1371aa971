/*
 * Requires that at least one user group permission on the activity header can manage permissions.
 * A null or empty permissions collection yields a failing item rather than an exception.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Validations
{
    public class ActivityHeaderMustHaveOneUserGroupWithManagePermissions : Core.Domain.Validation.Validation<ActivityHeader>
    {
        public override ValidationResult Validate(ActivityHeader instance)
        {
            var name = nameof(ActivityHeader.UserGroupPermissions);
            var hasOne = instance.UserGroupPermissions?.Any(x => x.CanManagePermissions) ?? false;
            return new ValidationResult(new ValidationItem(name, hasOne, "O cabecalho da atividade deve possuir ao menos um grupo com permissões de administração."));
        }
    }
}
