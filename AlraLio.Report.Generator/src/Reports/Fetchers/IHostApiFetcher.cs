/*
 * Contract for fetching execution data for the given graph project ids, returned asynchronously as
 * DTOs.
 */
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Fetchers
{
    public interface IHostApiFetcher
    {
        Task<IEnumerable<ReportGraphProjectExecutionDto>> GetGraphProjectsExecutionsFromIds(IEnumerable<long> graphProjectsIds);
    }
}
