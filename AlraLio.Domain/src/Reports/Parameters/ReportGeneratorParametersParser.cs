/*
 * Turns the generator's argument array into ReportGeneratorParameters. Each flag is looked up by
 * prefix, split at its first '=' and checked for a non-blank value. A missing, malformed or empty
 * flag throws InvalidOperationException naming the parameter's display name. Project ids are then
 * parsed from their comma-separated list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Reports.Parameters
{
    public class ReportGeneratorParametersParser
    {
        /// <summary>
        /// Every one of the seven flags is required; the first one that is missing or invalid ends
        /// parsing with an exception.
        /// </summary>
        public static ReportGeneratorParameters Parse(string[] args)
        {
            var fetchGraphProjectsApiUrl = GetParameterValue(args, ReportGeneratorParameters.FETCH_GRAPH_PROJECTS_API_URL_PARAMETER_KEY, ReportGeneratorParameters.FETCH_GRAPH_PROJECTS_API_URL_PARAMETER_DISPLAY_NAME);
            var playbackLogUrlTemplate = GetParameterValue(args, ReportGeneratorParameters.PLAYBACK_LOG_URL_TEMPLATE_PARAMETER_KEY, ReportGeneratorParameters.PLAYBACK_LOG_URL_TEMPLATE_PARAMETER_DISPLAY_NAME);
            var authToken = GetParameterValue(args, ReportGeneratorParameters.AUTH_TOKEN_PARAMETER_KEY, ReportGeneratorParameters.AUTH_TOKEN_PARAMETER_DISPLAY_NAME);
            var reportFilePath = GetParameterValue(args, ReportGeneratorParameters.REPORT_FILE_PATH_PARAMETER_KEY, ReportGeneratorParameters.REPORT_FILE_PATH_PARAMETER_DISPLAY_NAME);
            var graphProjectsIds = GetGraphProjectsIds(args);
            var requestedByUserDisplayName = GetParameterValue(args, ReportGeneratorParameters.REQUESTED_BY_USER_DISPLAY_NAME_PARAMETER_KEY, ReportGeneratorParameters.REQUESTED_BY_USER_DISPLAY_NAME_PARAMETER_DISPLAY_NAME);
            var filtersDisplayName = GetParameterValue(args, ReportGeneratorParameters.FILTERS_DISPLAY_NAME_PARAMETER_KEY, ReportGeneratorParameters.FILTERS_DISPLAY_NAME_PARAMETER_DISPLAY_NAME);

            return new ReportGeneratorParameters
            {
                AuthToken = authToken,
                FetchGraphProjectsApiUrl = fetchGraphProjectsApiUrl,
                ReportFilePath = reportFilePath,
                GraphProjectsIds = graphProjectsIds,
                PlaybackLogUrlTemplate = playbackLogUrlTemplate,
                RequestByUserDisplayName = requestedByUserDisplayName,
                FiltersDisplayName = filtersDisplayName
            };
        }

        private static List<long> GetGraphProjectsIds(string[] args)
        {
            // The value is split at every comma with no trimming or removal of empty parts, so
            // "3,7" gives [3, 7], but "3,,7" or a trailing comma leaves an empty part.
            var projectsIdsQuery = GetParameterValue(args, ReportGeneratorParameters.GRAPH_PROJECTS_IDS_PARAMETER_KEY, ReportGeneratorParameters.GRAPH_PROJECTS_IDS_PARAMETER_DISPLAY_NAME)
                .Split(ReportGeneratorParameters.GRAPH_PROJECTS_IDS_SPLIT_CHARACTER);

            var ids = new List<long>();

            foreach (var projectId in projectsIdsQuery)
            {
                // long.Parse throws FormatException on empty or non-numeric text and
                // OverflowException on values outside the long range.
                ids.Add(long.Parse(projectId));
            }

            return ids;
        }

        private static string GetParameterValue(string[] args, string parameterArgName, string parameterDisplayName)
        {
            // Matching is by prefix and the first hit wins, so later duplicates of a flag are
            // ignored; none of the defined keys is a prefix of another.
            var parameter = args.FirstOrDefault(p => p.StartsWith(parameterArgName));
            
            if (parameter == null)
            {
                throw new InvalidOperationException($"{parameterDisplayName} não foi encontrado.");
            }

            // Only the first '=' separates key from value, so the value may itself contain '=',
            // e.g. a URL with a query string.
            var value = parameter.Split(new[] { ReportGeneratorParameters.PARAMETERS_SPLIT_CHARACTER }, 2, StringSplitOptions.None);

            // A flag with no '=' at all, e.g. a bare "--auth-token", yields one part and is
            // rejected here.
            if (value.Length != 2)
            {
                throw new InvalidOperationException($"{parameterDisplayName} não está no formato correto.");
            }

            // "--auth-token=" splits into a key and an empty value, which is rejected as invalid.
            if (string.IsNullOrWhiteSpace(value[1]))
            {
                throw new InvalidOperationException($"Parâmetro '{parameterDisplayName}' inválido.");
            }

            return value[1];
        }
    }
}
