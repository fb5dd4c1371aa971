/*
 * Rejects a schedule when any of its one-time triggers is set earlier than the current local time;
 * other trigger kinds and a null Triggers list pass.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleOnceTriggersValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rInvalidDateOnceTriggersValidation = new ValidationItem(nameof(instance.Triggers), InvalidDateOnceTriggersValidation(instance), $"Data inválida para algum gatilho de uma vez, é necessário que a data seja maior que a atual");
            return new ValidationResult(rInvalidDateOnceTriggersValidation);
        }

        private static bool InvalidDateOnceTriggersValidation(Schedule schedule)
        {
            if (schedule.Triggers != null)
            {
                var triggers = schedule.Triggers.OfType<ScheduleOnceTrigger>();
                foreach (var item in triggers)
                {
                    // The comparison uses DateTime.Now at the moment of validation, so a When
                    // equal to now passes. A trigger that passed when saved fails if the same
                    // schedule is validated again after that time.
                    if (item.When < DateTime.Now)
                    {
                        return false;
                    };
                }
            }
            return true;
        }
    }
}
