/*
 * Exposes a QualityDashboard's GroupsResult as the list field "qualityGroups", with each entry
 * shaped by QualityGroupType.
 */
using GraphQL.Types;
using AlraLio.Domain.Dashboards.Services.Results;

namespace AlraLio.Host.Services.Dashboards.Types
{
    internal class QualityDashboardType : ObjectGraphType<QualityDashboard>
    {
        public QualityDashboardType()
        {
            Field<ListGraphType<QualityGroupType>>()
                .Name("qualityGroups")
                .Resolve(x => x.Source.GroupsResult);
        }
    }
}
