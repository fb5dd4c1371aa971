/*
 * Maps one QualityGroupResult onto its group id, parent id, description and three result counts.
 */
using GraphQL.Types;
using AlraLio.Domain.Dashboards.Services.Results;

namespace AlraLio.Host.Services.Dashboards.Types
{
    internal class QualityGroupType : ObjectGraphType<QualityGroupResult>
    {
        public QualityGroupType()
        {
            Field<IdGraphType>()
                .Name("groupId")
                .Resolve(x => x.Source.GroupId);

            // ParentId is returned as an id field alongside groupId, so clients can relate groups
            // to one another from these two values.
            Field<IdGraphType>()
                .Name("parentId")
                .Resolve(x => x.Source.ParentId);

            Field<StringGraphType>()
                .Name("groupDescription")
                .Resolve(x => x.Source.GroupDescription);

            // The success, notExecuted and failed counts use the same field names as
            // ExecutionsResultType.
            Field<IntGraphType>()
                .Name("success")
                .Resolve(x => x.Source.Success);

            Field<IntGraphType>()
                .Name("notExecuted")
                .Resolve(x => x.Source.NotExecuted);

            Field<IntGraphType>()
                .Name("failed")
                .Resolve(x => x.Source.Failed);
        }
    }
}
