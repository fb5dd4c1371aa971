/*
 * Outputs one collection entry with its index, the referenced activity id, and the activity
 * itself. The activity is loaded by id through an entity loader only when it is selected.
 */
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;

using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Grouping.Types
{
    internal class CollectionItemType : ObjectGraphType<CollectionItem>
    {
        public CollectionItemType(IEntityLoader<Activity> activities)
        {
            Field(x => x.Index).Description("Indice ou posição em que a atividade será executada");
            // As in CollectionActivityType, "default" is only a placeholder name, overridden by
            // the Name call.
            Field<IdGraphType, long>("default")
                .Name("activityId")
                .Description("Identificador da atividade relacionada")
                .Resolve(ctx => ctx.Source.ActivityId);

            // A missing activity id resolves to whatever the loader returns for it. Nothing here
            // checks for existence.
            Field<ActivityType, Activity>("default")
                .Name("activity")
                .Description("Atividade relacionada")
                .ResolveAsync(ctx => activities.LoadByIdAsync(ctx.Source.ActivityId));
        }
    }
}
