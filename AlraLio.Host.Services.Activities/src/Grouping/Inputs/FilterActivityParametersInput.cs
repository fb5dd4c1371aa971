/*
 * Declares the optional lists that describe which activities a filter activity targets. The lists
 * cover display names, types, ids to include, ids to exclude and tag ids. Every list may be
 * omitted or empty. How the lists combine is decided by the code that consumes
 * FilterActivityParametersDto, not here.
 */
using GraphQL.Types;

using AlraLio.Dtos.Activities.Grouping;

namespace AlraLio.Host.Services.Activities.Grouping.Inputs
{
    internal class FilterActivityParametersInput : InputObjectGraphType<FilterActivityParametersDto>
    {
        public FilterActivityParametersInput()
        {
            // The field names must match the DTO property names for binding. They also mirror
            // FilterActivityParametersType, so input and output share one shape.
            Field<ListGraphType<StringGraphType>>()
                .Name("DisplayNameIn")
                .Description("Atividades que tenham o nome listado");

            Field<ListGraphType<StringGraphType>>()
                .Name("TypeIn")
                .Description("Atividades que são de algum tipo listado");

            Field<ListGraphType<IdGraphType>>()
                .Name("IdIn")
                .Description("Atividades que tenham o identificador na lista");

            Field<ListGraphType<IdGraphType>>()
                .Name("IdNotIn")
                .Description("Atividades que tenham o identificador na lista serão excluidos");

            Field<ListGraphType<IdGraphType>>()
                .Name("TagIdIn")
                .Description("Atividades que tenham a tag listada");
        }
    }
}
