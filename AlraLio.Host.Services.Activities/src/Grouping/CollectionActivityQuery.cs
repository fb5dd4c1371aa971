/*
 * Registers read access to collection activities under the name "collection"; the inherited
 * ActivityQuery does all the resolving, and this class only pairs the entity with
 * CollectionActivityType.
 */
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Grouping.Types;

namespace AlraLio.Host.Services.Activities.Grouping
{
    [ActivityQuery( "collection", "Coleções de atividades" )]
    internal class CollectionActivityQuery : ActivityQuery<CollectionActivity, CollectionActivityType>
    {
        public CollectionActivityQuery( IActivityQueryServices<CollectionActivity> services ) : base( services )
        {
        }

    }
}
