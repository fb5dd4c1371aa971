/*
 * Gathers settings for an external report generator application and renders them into one argument
 * string. Each Add method takes one value, from an auth token and API URL to project IDs, file
 * path and display labels, and returns a builder so calls chain. GenerateArgs produces the string.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Reports.Builders
{
    public interface IReportGeneratorApplicationParametersBuilder
    {
        IReportGeneratorApplicationParametersBuilder AddAuthToken(string authToken);
        IReportGeneratorApplicationParametersBuilder AddFetchGraphProjectsApiUrl(string fetchGraphProjectsApiUrl);
        IReportGeneratorApplicationParametersBuilder AddGraphProjectsIds(IEnumerable<long> graphProjectsIds);
        IReportGeneratorApplicationParametersBuilder AddPlaybackLogUrlTemplate(string playbackLogUrlTemplate);
        IReportGeneratorApplicationParametersBuilder AddReportFilePath(string reportFilePath);
        IReportGeneratorApplicationParametersBuilder AddRequestedByUserDisplayName(string requestedByUserDisplayName);
        IReportGeneratorApplicationParametersBuilder AddFiltersDisplayName(string filtersDisplayName);
        string GenerateArgs();
    }
}
