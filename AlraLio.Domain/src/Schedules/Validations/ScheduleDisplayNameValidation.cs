/*
 * Requires a schedule display name that is not blank and has at most 128 characters (8 * 16),
 * reporting each rule as a separate item on the DisplayName property.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleDisplayNameValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rNotNullOrEmptyDisplayName = new ValidationItem(nameof(instance.DisplayName), this.NotNullOrEmptyDisplayName(instance), "Nome inválido");
            var rDisplayNameMaxLength = new ValidationItem(nameof(instance.DisplayName), this.DisplayNameMaxLength(instance), $"O nome deve ter no máximo {8 * 16} caracteres");
            return new ValidationResult(rDisplayNameMaxLength, rNotNullOrEmptyDisplayName);
        }

        public bool NotNullOrEmptyDisplayName(Schedule schedule)
        {
            return !string.IsNullOrWhiteSpace(schedule.DisplayName);
        }

        public bool DisplayNameMaxLength(Schedule schedule)
        {
            // Blank names pass here so that only NotNullOrEmptyDisplayName reports them, and a
            // whitespace-only value yields one failure instead of two.
            if (string.IsNullOrWhiteSpace(schedule.DisplayName))
            {
                return true;
            }

            // A 128-character name passes; one with 129 characters returns false.
            return schedule.DisplayName.Length <= (8 * 16);
        }
    }
}
