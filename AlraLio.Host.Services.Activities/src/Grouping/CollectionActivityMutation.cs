/*
 * Exposes GraphQL create and update operations for collection activities under the name
 * "collection"; the inherited mutation logic calls BuildActivity to fill a builder from the
 * request's "data" argument before the activity is saved.
 */
using GraphQL;
using GraphQL.Types;
using System.Linq;
using AlraLio.Domain.Activities.Grouping.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Grouping;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Grouping.Inputs;
using AlraLio.Host.Services.Activities.Grouping.Types;

namespace AlraLio.Host.Services.Activities.Grouping
{
    [ActivityMutation( "collection", "Coleções de atividades" )]
    internal class CollectionActivityMutation : CreateAndUpdateActivityMutation<CollectionActivity, CollectionActivityBuilder, CollectionActivityType, CollectionActivityInput>
    {
        public CollectionActivityMutation( IActivityMutationServices<CollectionActivity, CollectionActivityBuilder> services, IAuthContextAccessor authAccessor ) : base( services, authAccessor )
        {
        }

        protected override void BuildActivity( IResolveFieldContext<object> context, CollectionActivityBuilder builder )
        {
            var data = context.GetArgument<CollectionActivityDto>( "data" );
            // Clearing first means the resulting items come only from this input, not from
            // whatever the builder already held.
            builder.Clear( );
            data.Items.IfNotNullOrEmptyForEach( item =>
            {
                // Each item passes its own Index and ActivityId to the builder; its position in
                // the input list is not used.
                builder.Add( item.Index, item.ActivityId );
            } );
        }
    }
}
