/*
 * Exposes a weekly trigger for output with its time of day, its selected weekdays and its active
 * period.
 */
using GraphQL.Types;
using System;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Host.Services.Schedules.Types
{
    internal class ScheduleWeeklyTriggerType : ObjectGraphType<ScheduleWeeklyTrigger>
    {
        public ScheduleWeeklyTriggerType()
        {
            // Formats only hours and minutes, each zero-padded to two digits, so 7 h 5 min 30 s
            // becomes "07:05" and the seconds are dropped.
            Field<StringGraphType>("When")
                .Resolve(x => $"{x.Source.When.Hours:00}:{x.Source.When.Minutes:00}");

            Field<ListGraphType<EnumerationGraphType<DayOfWeek>>>("DaysOfWeek")
                .Resolve(x => x.Source.DaysOfWeek);

            Field<ScheduleActivePeriodType>("ActivePeriod")
                .Resolve(x => x.Source.ActivePeriod);
        }
    }
}
