/*
 * Presents a schedule's active period as yyyy-MM-dd strings, leaving out any time of day.
 */
using GraphQL.Types;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Host.Services.Schedules.Types
{
    class ScheduleActivePeriodType: ObjectGraphType<ScheduleActivePeriod>
    {
		public ScheduleActivePeriodType()
        {
            

            Field<StringGraphType>(nameof(ScheduleActivePeriod.StartAt))
                .Resolve(x =>
                {
                    return x.Source.StartAt.ToString("yyyy-MM-dd");
                });

            Field<StringGraphType>(nameof(ScheduleActivePeriod.EndAt))
                .Resolve(x =>
                {
                    // EndAt may be null, which means the period has no end, and then the field
                    // resolves to null.
                    return x.Source.EndAt?.ToString("yyyy-MM-dd");
                });
        }

    }
}
