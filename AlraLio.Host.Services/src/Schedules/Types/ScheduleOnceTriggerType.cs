/*
 * Exposes a one-time trigger's moment as "yyyy-MM-dd HH:mm" text on a 24-hour clock with no
 * seconds, so half past two in the afternoon reads 14:30.
 */
using GraphQL.Types;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Host.Services.Schedules.Types
{
    class ScheduleOnceTriggerType : ObjectGraphType<ScheduleOnceTrigger>
    {
        public ScheduleOnceTriggerType()
        {
            

            Field<StringGraphType>(nameof(ScheduleOnceTrigger.When))
                .Resolve(x =>
                {
                    return x.Source.When.ToString("yyyy-MM-dd HH:mm");
                });
        }
    }
}
