/*
 * Presents a mock string result in GraphQL: Value returns the string itself, while View asks the
 * comparer to turn that same string into a two-dimensional list of strings.
 */
using GraphQL.Types;
using AlraLio.Engine.Rdb;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Agent.Services.Activities.Rdb.Types
{
    internal class RdbCompareMockType : ObjectGraphType<string>
    {
        public RdbCompareMockType(IRdbComparer rdbComparer)
        {
            Field<StringGraphType>()
                .Name("Value")
                .Resolve(x=>x.Source);

            Field<TwoDimensionalListGraphType<StringGraphType>>()
                .Name("View")
                .Resolve(context => rdbComparer.GetMockView(context.Source));
        }
    }
}
