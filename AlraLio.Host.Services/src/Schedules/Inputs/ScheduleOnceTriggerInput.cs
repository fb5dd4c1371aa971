/*
 * GraphQL input for a one-off trigger, carrying its date and its time as two separate fields
 * inferred from the DTO.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleOnceTriggerInput : InputObjectGraphType<ScheduleOnceTriggerDto>
    {
        public ScheduleOnceTriggerInput()
        {
            Field(x => x.WhenDate);
            Field(x => x.WhenTime);
        }
    }
}
