/*
 * Adds an items field to the base activity output. Each collection's items are resolved through
 * ICollectionActivityLoader, so that several collections in one response share one repository
 * load.
 */
using System.Collections.Generic;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;

using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Grouping.DataLoader;

namespace AlraLio.Host.Services.Activities.Grouping.Types
{
    internal class CollectionActivityType : ActivityType<CollectionActivity>
    {
        public CollectionActivityType(IActivityTypeServices<CollectionActivity> services, IActivityLoader activityLoader, ICollectionActivityLoader loader)
            : base(services, activityLoader)
        {
            // The "default" name given at creation is replaced by Name("items"). The field
            // therefore appears only as items.
            Field<ListGraphType<CollectionItemType>, IEnumerable<CollectionItem>>("default")
                .Name("items")
                .Description("Items que pertencem a coleção para serem executados")
                .ResolveAsync(ctx => loader.GetItemsAsync(ctx.Source));
        }
    }
}
