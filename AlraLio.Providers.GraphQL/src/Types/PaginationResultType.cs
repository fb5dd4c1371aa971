/*
 * GraphQL object type exposing a PaginationResult, with T as the graph type of the items.
 */
using GraphQL.Types;

namespace AlraLio.Providers.GraphQL.Types
{
    public class PaginationResultType<T> : ObjectGraphType<PaginationResult>
        where T : IGraphType
    {
        public PaginationResultType()
        {
            // Reading Value here triggers the deferred count, so the count query runs only when
            // total is selected.
            Field<IntGraphType>("total", resolve: x => x.Source.Total.Value);
            Field<IntGraphType>("page", resolve: x => x.Source.Page);
            Field<IntGraphType>("pageSize", resolve: x => x.Source.PageSize);
            Field<ListGraphType<T>>("items", resolve: x => x.Source.Items.Value);
            Field<ListGraphType<StringGraphType>>("orderBy", resolve: x => x.Source.OrderBy);
        }
    }
}
