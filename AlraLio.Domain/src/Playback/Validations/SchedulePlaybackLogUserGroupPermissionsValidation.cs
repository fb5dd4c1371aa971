/*
 * Builds a one-item validation result for a schedule playback log, keyed on UserGroupPermissions.
 * The flag it passes is true only when at least one group permission counts as owner.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Validations
{
    public class SchedulePlaybackLogUserGroupPermissionsValidation : Validation<SchedulePlaybackLog>
    {
        public override ValidationResult Validate(SchedulePlaybackLog instance)
        {
            var result = new ValidationItem(
                nameof(SchedulePlaybackLog.UserGroupPermissions),
                SchedulePlaybackLogUserGroupPermissionsHasAdmin(instance),
                $"Deve possuir ao menos um grupo administrador");

            return new ValidationResult(result);
        }

        private bool SchedulePlaybackLogUserGroupPermissionsHasAdmin(SchedulePlaybackLog instance)
        {
            // A null collection gives false rather than throwing.
            if (instance.UserGroupPermissions == null)
                return false;

            // An empty collection also gives false, since Any finds no owner.
            return instance.UserGroupPermissions.Any(x => x.IsOwner());
        }
    }
}
