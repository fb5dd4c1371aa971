/*
 * Requires a schedule description that is not blank and has at most 512 characters (32 * 16),
 * reporting each rule as a separate item on the Description property.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleDescriptionValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rNotNullOrEmptyDescription = new ValidationItem(nameof(instance.Description), this.NotNullOrEmptyDescription(instance), "Descrição inválida");
            var rDescriptionMaxLength = new ValidationItem(nameof(instance.Description), this.DescriptionMaxLength(instance), $"A descrição deve ter no máximo {32 * 16} caracteres");
            return new ValidationResult(rDescriptionMaxLength, rNotNullOrEmptyDescription);
        }

        public bool NotNullOrEmptyDescription(Schedule schedule)
        {
            return !string.IsNullOrWhiteSpace(schedule.Description);
        }

        public bool DescriptionMaxLength(Schedule schedule)
        {
            // Blank descriptions pass here so that only NotNullOrEmptyDescription reports them,
            // and a whitespace-only value yields one failure instead of two.
            if (string.IsNullOrWhiteSpace(schedule.Description))
            {
                return true;
            }

            // A 512-character description passes; one with 513 characters returns false.
            return schedule.Description.Length <= (32 * 16);
        }
    }
}
