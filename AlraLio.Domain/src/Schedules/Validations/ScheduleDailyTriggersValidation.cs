/*
 * Checks every daily trigger in a schedule and fails when any trigger has a negative time of day
 * or a negative interval. Both checks read the daily triggers through GetDailyTriggers, which
 * filters the mixed Triggers collection by type. Triggers of other kinds are therefore ignored,
 * and a schedule with no daily triggers passes. Despite their names, InvalidHour and
 * InvalidInterval return true when the rule holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleDailyTriggersValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rInvalidHour = new ValidationItem(nameof(instance.Triggers), InvalidHour(instance), $"Hora inválida para algum gatilho diário");
            var rInvalidInterval = new ValidationItem(nameof(instance.Triggers), InvalidInterval(instance), $"Intervalo inválido para algum gatilho diário, é necessário que o intervalo seja maior ou igual a 0 (todos os dias)");
            return new ValidationResult(rInvalidHour, rInvalidInterval);
        }

        private static bool InvalidHour(Schedule schedule)
        {
            var triggers = GetDailyTriggers(schedule);
            foreach (var item in triggers)
            {
                // Only values below TimeSpan.Zero fail; zero passes.
                if (item.When < TimeSpan.Zero)
                {
                    return false;
                };
            }
            return true;
        }

        private static bool InvalidInterval(Schedule schedule)
        {
            var triggers = GetDailyTriggers(schedule);
            foreach (var item in triggers)
            {
                // An interval of 0 passes, and the message treats it as every day. An interval of
                // -1 returns false at the first such trigger.
                if (item.Interval < 0)
                {
                    return false;
                };
            }
            return true;
        }

        private static IEnumerable<ScheduleDailyTrigger> GetDailyTriggers(Schedule schedule)
        {
            // Starting from an empty sequence means a null Triggers list gives the callers nothing
            // to loop over, so both checks return true.
            var triggers = Enumerable.Empty<ScheduleDailyTrigger>();
            if (schedule.Triggers != null)
            {
                triggers = schedule.Triggers.OfType<ScheduleDailyTrigger>();
            }
            return triggers;
        }
    }
}
