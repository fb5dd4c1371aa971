/*
 * Requires a schedule version that is not blank and has at most 16 characters (1 * 16), reporting
 * each rule as a separate item on the Version property.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleVersionValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rNotNullOrEmptyVersion = new ValidationItem(nameof(instance.Version), this.NotNullOrEmptyVersion(instance), "Versão inválida");
            var rVersionMaxLength = new ValidationItem(nameof(instance.Version), this.VersionMaxLength(instance), $"A versão deve ter no máximo {1 * 16} caracteres");
            return new ValidationResult(rVersionMaxLength, rNotNullOrEmptyVersion);
        }

        public bool NotNullOrEmptyVersion(Schedule schedule)
        {
            return !string.IsNullOrWhiteSpace(schedule.Version);
        }

        public bool VersionMaxLength(Schedule schedule)
        {
            // Blank versions pass the length rule so that only NotNullOrEmptyVersion reports them.
            if (string.IsNullOrWhiteSpace(schedule.Version))
            {
                return true;
            }

            // A 16-character version passes; one with 17 characters returns false.
            return schedule.Version.Length <= (1 * 16);
        }
    }
}
