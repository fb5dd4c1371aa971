/*
 * GraphQL input for a daily trigger, with When and Interval inferred from the DTO properties and a
 * nested active period.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleDailyTriggerInput : InputObjectGraphType<ScheduleDailyTriggerDto>
    {
        public ScheduleDailyTriggerInput()
        {
            Field(x => x.When);
            Field(x => x.Interval);

            // Not wrapped in NonNull, so a daily trigger may omit its active period.
            Field<ScheduleActivePeriodInput>("ActivePeriod");
        }
    }
}
