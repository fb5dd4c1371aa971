/*
 * GraphQL object for a fetched mock: Value carries the mock as a string and View its
 * two-dimensional string grid, matching the value and view fields the fetcher requests.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Activities.Rdb.Types
{
    internal class RdbCompareMockType : ObjectGraphType<RdbCompareMockDto>
    {
        public RdbCompareMockType()
        {
            Field<StringGraphType>().Name(nameof(RdbCompareMockDto.Value))
                .Resolve(x => x.Source.Value);

            Field<TwoDimensionalListGraphType<StringGraphType>>().Name(nameof(RdbCompareMockDto.View))
                .Resolve(x => x.Source.View);
        }
    }
}
