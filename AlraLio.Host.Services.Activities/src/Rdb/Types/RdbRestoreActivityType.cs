/*
 * GraphQL output type for restore activities. It declares no fields, and all of its fields come
 * from the generic ActivityType base.
 */
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;

namespace AlraLio.Host.Services.Activities.Rdb.Types
{
    class RdbRestoreActivityType : ActivityType<RdbRestoreActivity>
    {
        public RdbRestoreActivityType(IActivityTypeServices<RdbRestoreActivity> services, IActivityLoader activityLoader) : base(services, activityLoader)
        {
        }
    }
}
