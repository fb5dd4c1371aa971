/*
 * Outputs the filter lists of a filter activity. None of the fields has a resolver, so the default
 * resolver reads each value from the FilterParameters member with the same name. Renaming either
 * the field or the property therefore breaks that field. The names mirror
 * FilterActivityParametersInput.
 */
using GraphQL.Types;

using AlraLio.Domain.Activities.Grouping.ValueObjects;

namespace AlraLio.Host.Services.Activities.Grouping.Types
{
    internal class FilterActivityParametersType : ObjectGraphType<FilterParameters>
    {
        public FilterActivityParametersType()
        {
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
