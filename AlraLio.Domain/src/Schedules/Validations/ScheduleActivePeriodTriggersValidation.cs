/*
 * Validates the active-period triggers of a schedule with three checks, and each check yields one
 * item on the Triggers member with its own message. Every check walks the
 * ScheduleActivePeriodTrigger instances that GetActivePeriodTriggers filters from the schedule's
 * triggers. It returns false at the first trigger that fails and true otherwise. A schedule with
 * no triggers, or with none of that type, therefore passes all three.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Schedules.Validations
{
    public class ScheduleActivePeriodTriggersValidation : Validation<Schedule>
    {
        public override ValidationResult Validate(Schedule instance)
        {
            var invalidActivePeriod = new ValidationItem(nameof(instance.Triggers), InvalidActivePeriod(instance), "Período de vigência inválido para um gatilho");
            var invalidStartAt = new ValidationItem(nameof(instance.Triggers), InvalidStartAt(instance), "A data de início de vigência é inválida para algum gatilho");
            var startAtIsAfterEndAt = new ValidationItem(nameof(instance.Triggers), StartAtIsAfterEndAt(instance), "A data de início de vigência deve ser menor que a data fim");

            return new ValidationResult(new[] { invalidActivePeriod, invalidStartAt, startAtIsAfterEndAt });
        }

        /// <summary>
        /// Fails when any active-period trigger has no period at all; the other two checks skip
        /// such triggers, so only this one reports them.
        /// </summary>
        private static bool InvalidActivePeriod(Schedule schedule)
        {
            var triggers = GetActivePeriodTriggers(schedule);

            foreach (var trigger in triggers)
            {
                if (trigger.ActivePeriod is null)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool InvalidStartAt(Schedule schedule)
        {
            var triggers = GetActivePeriodTriggers(schedule);

            foreach (var trigger in triggers)
            {
                if (trigger.ActivePeriod is not null)
                {
                    // A StartAt equal to default(DateTime), which is DateTime.MinValue, is taken
                    // as never set.
                    if (trigger.ActivePeriod.StartAt == default)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool StartAtIsAfterEndAt(Schedule schedule)
        {
            var triggers = GetActivePeriodTriggers(schedule);

            foreach (var trigger in triggers)
            {
                if (trigger.ActivePeriod is not null)
                {
                    // Triggers without EndAt are open-ended and pass; the comparison is strict, so
                    // a StartAt equal to EndAt is accepted.
                    if (trigger.ActivePeriod.EndAt.HasValue && trigger.ActivePeriod.StartAt > trigger.ActivePeriod.EndAt.Value)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static IEnumerable<ScheduleActivePeriodTrigger> GetActivePeriodTriggers(Schedule schedule)
        {
            var triggers = Enumerable.Empty<ScheduleActivePeriodTrigger>();
            // A null Triggers collection yields an empty sequence instead of throwing, and OfType
            // drops other trigger kinds and null entries.
            if (schedule.Triggers is not null)
            {
                triggers = schedule.Triggers.OfType<ScheduleActivePeriodTrigger>();
            }

            return triggers;
        }
    }
}
