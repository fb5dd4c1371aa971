/*
 * Abstract base output type for code activities. It restricts T to CodeActivity entities, adds no
 * fields itself, and passes the activity type services and activity loader unchanged to
 * ActivityType.
 */
using AlraLio.Domain.Activities.Code.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;

namespace AlraLio.Host.Services.Activities.Code.Types
{
    internal abstract class CodeActivityType<T> : ActivityType<T>
        where T : CodeActivity
    {
        protected CodeActivityType(
            IActivityTypeServices<T> services,
            IActivityLoader activityLoader
         ) : base(services, activityLoader)
        {
        }
    }
}
