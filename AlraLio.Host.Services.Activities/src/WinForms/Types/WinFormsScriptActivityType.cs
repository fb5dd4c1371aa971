/*
 * GraphQL output type for a WinForms script activity, extending the common ActivityType fields.
 * Actions are fetched through the batching loader, so many activities in one query share one
 * database round trip. The timers and usage modifiers are read straight from the entity.
 */
using System.Linq;
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.WinForms.DataLoader;

namespace AlraLio.Host.Services.Activities.WinForms.Types
{
    public class WinFormsScriptActivityType : ActivityType<WinFormsScriptActivity>
    {
        public WinFormsScriptActivityType(IActivityTypeServices<WinFormsScriptActivity> services, IActivityLoader activityLoader, IWinFormsScriptActivityLoader loader) : base(services, activityLoader)
        {
            // Orders by the SortKey the mutation assigned, so actions come back in the order the
            // client sent them. The async loader is awaited before sorting.
            Field<ListGraphType<WinFormsActionType>>()
                .Name("Actions")
                .ResolveAsync(async x => (await loader.LoadActionsAsync(x.Source)).OrderBy(y => y.SortKey));

            Field<WinFormsTimerType>()
                .Name("TimeBetweenActionsTimeoutTimer")
                .Resolve(x => x.Source.TimeBetweenActionsTimeoutTimer);
            Field<WinFormsTimerType>()
                .Name("TimeBetweenWindowsTimeoutTimer")
                .Resolve(x => x.Source.TimeBetweenWindowsTimeoutTimer);

            Field<WinFormsTimerResourceUsageModifierType>()
                .Name("CpuUsageModifier")
                .Resolve(x => x.Source.CpuUsageModifier);
            Field<WinFormsTimerResourceUsageModifierType>()
                .Name("MemoryUsageModifier")
                .Resolve(x => x.Source.MemoryUsageModifier);
        }
    }
}
