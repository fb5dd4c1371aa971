/*
 * Checks every weekly trigger in a schedule and fails when any trigger has a negative time of day
 * or no days of the week selected. Both checks read the weekly triggers through GetWeeklyTriggers,
 * which filters the Triggers collection by type. Triggers of other kinds are therefore ignored,
 * and a schedule without weekly triggers passes. Despite their names, InvalidHour and
 * EmptyDaysOfWeek return true when the rule holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleWeeklyTriggersValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var rInvalidHour = new ValidationItem(nameof(instance.Triggers), InvalidHour(instance), $"Hora inválida para algum gatilho semanal");
            var rEmptyDaysOfWeek = new ValidationItem(nameof(instance.Triggers), EmptyDaysOfWeek(instance), $"Dias da semana inválidos para algum gatilho semanal, é necessário preencher ao menos um dia");
            return new ValidationResult(rInvalidHour, rEmptyDaysOfWeek);
        }

        private static bool InvalidHour(Schedule schedule)
        {
            var triggers = GetWeeklyTriggers(schedule);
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

        private static bool EmptyDaysOfWeek(Schedule schedule)
        {
            var triggers = GetWeeklyTriggers(schedule);
            foreach (var item in triggers)
            {
                // A null day set and an empty one are both rejected, and the first such trigger
                // returns false.
                if ((item.DaysOfWeek == null) ||
                    (!item.DaysOfWeek.Any()))
                {
                    return false;
                };
            }
            return true;
        }

        private static IEnumerable<ScheduleWeeklyTrigger> GetWeeklyTriggers(Schedule schedule)
        {
            // Starting from an empty sequence lets a null Triggers list pass both checks without a
            // separate null check in each.
            var triggers = Enumerable.Empty<ScheduleWeeklyTrigger>();
            if (schedule.Triggers != null)
            {
                triggers = schedule.Triggers.OfType<ScheduleWeeklyTrigger>();
            }
            return triggers;
        }
    }
}
