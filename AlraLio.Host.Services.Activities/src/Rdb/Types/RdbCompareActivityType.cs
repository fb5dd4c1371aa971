/*
 * GraphQL output type for compare activities. It declares no fields of its own, so every field
 * comes from the generic ActivityType base, which receives the type services and the activity
 * loader.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.ValueObjects;
using AlraLio.Domain.Telemetry.ValueObjects;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;

namespace AlraLio.Host.Services.Activities.Rdb.Types
{
    class RdbCompareActivityType : ActivityType<RdbCompareActivity>
    {
        public RdbCompareActivityType(IActivityTypeServices<RdbCompareActivity> services, IActivityLoader activityLoader) : base(services, activityLoader)
        {
        }
    }
}
