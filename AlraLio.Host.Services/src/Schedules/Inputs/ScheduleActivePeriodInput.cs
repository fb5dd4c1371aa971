/*
 * Declares the GraphQL input object for a schedule's active period, mapped onto
 * ScheduleActivePeriodDto, with optional StartAt and EndAt date-times.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleActivePeriodInput : InputObjectGraphType<ScheduleActivePeriodDto>
    {
        public ScheduleActivePeriodInput()
        {
            Field<DateTimeGraphType>("StartAt");

            Field<DateTimeGraphType>("EndAt");
        }
    }
}
