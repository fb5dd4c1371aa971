/*
 * Exposes create and update operations for filter activities under the name "filterActivity",
 * while the matching query uses "filter". BuildActivity reads the "data" argument and copies the
 * five filter criteria onto the builder through its chained setters.
 */
using GraphQL;
using GraphQL.Types;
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
    [ActivityMutation( "filterActivity", "Atividades de filtro de atividades" )]
    internal class FilterActivityMutation : CreateAndUpdateActivityMutation<FilterActivity, FilterActivityBuilder, FilterActivityType, FilterActivityInput>
    {
        public FilterActivityMutation( IActivityMutationServices<FilterActivity, FilterActivityBuilder> services, IAuthContextAccessor authAccessor ) : base( services, authAccessor )
        {
        }

        /// <summary>
        /// Each of the five setters runs on every call and receives the input's value for its
        /// criterion, including null when that criterion is absent.
        /// </summary>
        protected override void BuildActivity( IResolveFieldContext<object> context, FilterActivityBuilder builder )
        {
            var dto = context.GetArgument<FilterActivityDto>( "data" );
            // When Parameters is left out of the input, every criterion is set to null.
            builder.SetIdInParameter( dto.Parameters?.IdIn ).SetTypeInParameter( dto.Parameters?.TypeIn ).SetDisplayNameInParameter( dto.Parameters?.DisplayNameIn ).SetIdNotInParameter( dto.Parameters?.IdNotIn ).SetTagIdInParameter( dto.Parameters?.TagIdIn );
        }

    }
}
