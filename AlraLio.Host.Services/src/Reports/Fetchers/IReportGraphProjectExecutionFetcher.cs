/*
 * Declares a single async fetch of GraphProjectExportDto entries for a list of graph project IDs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Reports.Dtos;

namespace AlraLio.Host.Services.Reports.Fetchers
{
    public interface IReportGraphProjectExecutionFetcher
    {
        Task<IEnumerable<GraphProjectExportDto>> FetchFromGraphProjectsIds(IEnumerable<long> graphProjectsIds);
    }
}
