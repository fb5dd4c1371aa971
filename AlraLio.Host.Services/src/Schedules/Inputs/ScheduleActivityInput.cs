/*
 * GraphQL input for one scheduled activity, binding SortKey from the DTO property and ActivityId
 * as an optional ID.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleActivityInput : InputObjectGraphType<ScheduleActivityDto>
    {
        public ScheduleActivityInput()
        {
            Field(x => x.SortKey);

            Field<IdGraphType>("ActivityId");
        }
    }
}
