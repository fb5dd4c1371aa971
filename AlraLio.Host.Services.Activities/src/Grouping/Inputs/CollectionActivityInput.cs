/*
 * Adds an optional Items list to the shared activity input. Each entry pairs an execution index
 * with an activity id bound into CollectionActivityDto.
 */
using GraphQL.Types;

using AlraLio.Dtos.Activities.Grouping;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Grouping.Inputs
{
    public class CollectionActivityInput : ActivityInput<CollectionActivityDto>
    {
        public CollectionActivityInput()
        {
            Field<ListGraphType<CollectionItemInput>>()
                .Name("Items")
                .Description("Atividades que serão executadas");
        }
    }
}
