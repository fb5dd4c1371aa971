/*
 * Input for one collection entry. Index is inferred from the DTO property and is non-null by
 * default. ActivityId is declared as a plain id field with no non-null wrapper.
 */
using GraphQL.Types;

using AlraLio.Dtos.Activities.Grouping;

namespace AlraLio.Host.Services.Activities.Grouping.Inputs
{
    internal class CollectionItemInput : InputObjectGraphType<CollectionItemDto>
    {
        public CollectionItemInput()
        {
            Field(x => x.Index).Description("Indice ou posição em que a atividade será executada");
            Field<IdGraphType>()
                .Name("ActivityId")
                .Description("Identificador da atividade que será executada");
        }
    }
}
