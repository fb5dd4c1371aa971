/*
 * Requires a schedule to have at least one trigger of any kind, reporting a null or empty Triggers
 * list as a single failure on the Triggers property.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleTriggersValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rNotEmptyTriggers = new ValidationItem(nameof(instance.Triggers), NotEmptyTriggers(instance), $"É necessário ao menos um gatilho para o agendamento");
            return new ValidationResult(rNotEmptyTriggers);
        }

        private static bool NotEmptyTriggers(Schedule schedule)
        {
            return ((schedule.Triggers != null) && (schedule.Triggers.Any()));
        }
    }
}
