/*
 * Builds the command-line argument string for a report generator process, adding one
 * --name="value" option per call. Options appear in call order, each followed by a space, and
 * GenerateArgs returns everything appended so far without clearing it. String values pass through
 * EscapeArgument so that embedded quotes and backslashes survive the usual Windows
 * argument-splitting rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlraLio.Domain.Reports.Builders
{
    public class ReportGeneratorApplicationParametersBuilder : IReportGeneratorApplicationParametersBuilder
    {
        private readonly StringBuilder _args;

        public ReportGeneratorApplicationParametersBuilder()
        {
            _args = new StringBuilder();
        }

        public IReportGeneratorApplicationParametersBuilder AddFetchGraphProjectsApiUrl(string fetchGraphProjectsApiUrl)
        {
            _args.Append($"--fetch-graph-projects-api-url{'='}\"{EscapeArgument(fetchGraphProjectsApiUrl)}\" ");
            return this;
        }

        public IReportGeneratorApplicationParametersBuilder AddPlaybackLogUrlTemplate(string playbackLogUrlTemplate)
        {
            _args.Append($"--playback-log-url-template{'='}\"{EscapeArgument(playbackLogUrlTemplate)}\" ");
            return this;
        }

        public IReportGeneratorApplicationParametersBuilder AddAuthToken(string authToken)
        {
            _args.Append($"--auth-token{'='}\"{EscapeArgument(authToken)}\" ");
            return this;
        }

        public IReportGeneratorApplicationParametersBuilder AddReportFilePath(string reportFilePath)
        {
            _args.Append($"--report-file-path{'='}\"{EscapeArgument(reportFilePath)}\" ");
            return this;
        }

        public IReportGeneratorApplicationParametersBuilder AddGraphProjectsIds(IEnumerable<long> graphProjectsIds)
        {
            // Ids are joined with commas and not escaped, since numbers contain no quotes; for
            // example 1, 2 and 3 become --graph-projects-ids="1,2,3", and an empty sequence gives
            // an empty quoted value.
            _args.Append($"--graph-projects-ids{'='}\"{string.Join(','.ToString(), graphProjectsIds)}\" ");
            return this;
        }

        public IReportGeneratorApplicationParametersBuilder AddRequestedByUserDisplayName(string requestedByUserDisplayName)
        {
            _args.Append($"--requested-by-user-display-name{'='}\"{EscapeArgument(requestedByUserDisplayName)}\" ");
            return this;
        }

        public IReportGeneratorApplicationParametersBuilder AddFiltersDisplayName(string filtersDisplayName)
        {
            _args.Append($"--filters-display-name{'='}\"{EscapeArgument(filtersDisplayName)}\" ");
            return this;
        }

        public string GenerateArgs()
        {
            return _args.ToString();
        }

        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var escaped = new StringBuilder();
            // Backslashes are counted rather than written at once. Before a quote, they are
            // doubled and one more is added to escape the quote; before any other character, they
            // are written unchanged. So a, backslash, quote, b becomes a, three backslashes,
            // quote, b.
            var backslashes = 0;

            foreach (var c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    escaped.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    escaped.Append('\\', backslashes);
                }

                escaped.Append(c);
                backslashes = 0;
            }

            // Trailing backslashes are doubled so they do not escape the closing quote that the
            // caller adds: C:\dir\ becomes C:\dir\\. Null or empty values are returned unchanged
            // above and end up as an empty quoted value.
            escaped.Append('\\', backslashes * 2);

            return escaped.ToString();
        }
    }
}
