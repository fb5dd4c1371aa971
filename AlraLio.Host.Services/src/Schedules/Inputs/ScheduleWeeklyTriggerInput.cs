/*
 * GraphQL input for a weekly schedule trigger: a time field, the days of the week, and an optional
 * active period.
 */
using System;
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleWeeklyTriggerInput
        : InputObjectGraphType<ScheduleWeeklyTriggerDto>
    {
        public ScheduleWeeklyTriggerInput()
        {
            Field(x => x.When);
            // The days arrive as a list of enum values generated from System.DayOfWeek.
            Field<ListGraphType<EnumerationGraphType<DayOfWeek>>>(nameof(ScheduleWeeklyTriggerDto.DaysOfWeek));
            // The active period is a nested input described by ScheduleActivePeriodInput.
            Field<ScheduleActivePeriodInput>(nameof(ScheduleWeeklyTriggerDto.ActivePeriod));
        }
    }
}
