/*
 * Exposes the outcome of validating a compare mock as a GraphQL object: a validity flag under
 * IsValid and the error messages under Errors.
 */
using GraphQL.Types;
using AlraLio.Engine.Rdb.Internal;

namespace AlraLio.Host.Services.Activities.Rdb.Types
{
    internal class RdbCompareActivityValidateMockType : ObjectGraphType<RdbCompareValidateMockDto>
    {
        public RdbCompareActivityValidateMockType()
        {
            Field<BooleanGraphType>().Name("IsValid")
                .Resolve(x => x.Source.IsValid);

            Field<ListGraphType<StringGraphType>>()
                .Name("Errors")
                .Resolve(x => x.Source.Errors);
        }
    }
}
