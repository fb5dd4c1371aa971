/*
 * Checks that a user group has at least one member whose role is Administrator, and reports the
 * result as a single validation item on Members.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Validations
{
    public class UserGroupMustHaveOneAdministrator : Validation<UserGroup>
    {
        /// <summary>
        /// Delegates to Validate so that both entry points apply the same rule.
        /// </summary>
        public override bool IsValid(UserGroup instance)
        {
            var result = Validate(instance);
            return result.IsValid;
        }

        public override ValidationResult Validate(UserGroup instance)
        {
            var result = new ValidationResult(new List<ValidationItem>
            {
                new ValidationItem(
                    nameof(UserGroup.Members), 
                    instance.Members.IsNullOrEmpty() == false && instance.Members.Any(m => m.Roles == UserGroupMemberRoles.Administrator), 
                    "Grupo de usuário deve possuir pelo menos 1 membro administrador.")
            });

            return result;
        }
    }
}
