/*
 * Formats a daily trigger for GraphQL: the time of day as text, the interval as an integer, and
 * the active period through ScheduleActivePeriodType.
 */
using GraphQL.Types;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Host.Services.Schedules.Types
{
    class ScheduleDailyTriggerType : ObjectGraphType<ScheduleDailyTrigger>
    {
      
        public ScheduleDailyTriggerType()
        {
            

            Field<StringGraphType>(nameof(ScheduleDailyTrigger.When))
                .Resolve(x =>
                {
                    // Hours and Minutes are each padded to two digits, so 7 and 5 give "07:05".
                    // Seconds are not shown.
                    return $"{x.Source.When.Hours:00}:{x.Source.When.Minutes:00}";
                });

            Field<IntGraphType>(nameof(ScheduleDailyTrigger.Interval))
                .Resolve(x =>
                {
                    return x.Source.Interval;
                });

            Field<ScheduleActivePeriodType>(nameof(ScheduleDailyTrigger.ActivePeriod))
                .Resolve(x =>
                {
                    return x.Source.ActivePeriod;

                });
        }
    }
}
