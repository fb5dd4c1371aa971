/*
 * Generates a report asynchronously for a request grouped by version and user groups.
 */
using System.Threading.Tasks;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Generators
{
    public interface IReportGeneratorService
    {
        Task GenerateReportByVersionAndUserGroups(ReportByVersionAndUserGroupsRequest request);
    }
}
