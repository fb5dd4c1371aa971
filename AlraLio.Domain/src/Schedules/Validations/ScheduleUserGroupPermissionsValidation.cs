/*
 * Checks a schedule's user group permissions: the list must not be empty, and at least one
 * permission must return true from IsOwner(). A null list passes both checks, while an empty list
 * fails both and produces two failing items. The two checks run independently and are combined
 * into one ValidationResult.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleUserGroupPermissionsValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rUserGroupPermissionsIsNotEmpty = new ValidationItem(nameof(instance.UserGroupPermissions), ScheduleUserGroupPermissionsIsNotEmpty(instance), "Deve possuir ao menos um grupo");
            var rUserGroupPermissionsHasAdmin = new ValidationItem(nameof(instance.UserGroupPermissions), ScheduleUserGroupPermissionsHasAdmin(instance), "Deve possuir ao menos um grupo administrador");
            return new ValidationResult(rUserGroupPermissionsHasAdmin, rUserGroupPermissionsIsNotEmpty);
        }

        private bool ScheduleUserGroupPermissionsIsNotEmpty(Schedule instance)
        {
            if (instance.UserGroupPermissions == null)
            {
                return true;
            }
            return instance.UserGroupPermissions.Any();
        }

        private bool ScheduleUserGroupPermissionsHasAdmin(Schedule instance)
        {
            if (instance.UserGroupPermissions == null)
            {
                return true;
            }
            // If only the second of several permissions has IsOwner() true, Any stops at that
            // entry and returns true; if none does, it returns false.
            return instance.UserGroupPermissions.Any(x => x.IsOwner());
        }
    }
}
