/*
 * Runs the report generator for a request, given a report file path, graph project IDs and a
 * filters display name, returning a ReportOutputDto.
 */
using System.Collections.Generic;
using AlraLio.Domain.Reports.Dtos;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Generators
{
    public interface IReportGeneratorApplicationRunner
    {
        ReportOutputDto Run(ReportRequest request, string reportFilePath,
            IEnumerable<long> graphProjectsIds, string filtersDisplayName);
    }
}
