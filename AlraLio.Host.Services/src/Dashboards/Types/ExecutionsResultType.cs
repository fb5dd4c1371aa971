/*
 * Maps ExecutionsResult onto three integer output fields: success, failed and notExecuted. Each
 * field is read straight from the source object without any conversion.
 */
using GraphQL.Types;
using AlraLio.Domain.Dashboards.Services.Results;

namespace AlraLio.Host.Services.Dashboards.Types
{
    internal class ExecutionsResultType : ObjectGraphType<ExecutionsResult>
    {
        public ExecutionsResultType()
        {
            Field<IntGraphType>()
                .Name("success")
                .Resolve(x => x.Source.Success);

            Field<IntGraphType>()
                .Name("failed")
                .Resolve(x => x.Source.Failed);

            Field<IntGraphType>()
                .Name("notExecuted")
                .Resolve(x => x.Source.NotExecuted);
        }
    }
}
