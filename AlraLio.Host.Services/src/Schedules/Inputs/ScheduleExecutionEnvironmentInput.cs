/*
 * GraphQL input naming where a schedule runs. Both EnvironmentId and ServerName are non-null, so a
 * request missing either fails validation before any resolver sees it.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleExecutionEnvironmentInput : InputObjectGraphType<ScheduleExecutionEnvironmentDto>
    {
        public ScheduleExecutionEnvironmentInput()
        {
            Field<NonNullGraphType<IdGraphType>>("EnvironmentId");

            Field<NonNullGraphType<StringGraphType>>("ServerName");
        }
    }
}
