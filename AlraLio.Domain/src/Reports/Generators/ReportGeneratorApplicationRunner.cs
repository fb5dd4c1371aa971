/*
 * Runs the external report generator as a child process and turns its result into a
 * ReportOutputDto. Run builds the start info, whose arguments come from the parameters builder:
 * two URLs based on the configured endpoint, plus the request's token and user name, the file
 * path, the project ids and the filter label. It then starts the process through the application
 * manager, waits up to the timeout and reads standard output. A non-zero exit code gives an error
 * DTO; otherwise standard output is parsed as JSON.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using AlraLio.Domain.Reports.Builders;
using AlraLio.Domain.Reports.Dtos;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Generators
{
    public class ReportGeneratorApplicationRunner : IReportGeneratorApplicationRunner
    {
        /// <summary>
        /// Names the configuration key that holds the host base URL, which prefixes both URLs
        /// passed to the generator.
        /// </summary>
        public const string HOST_ENDPOINT_KEY = "Endpoint";

        public const string GRAPHQL_ROUTE_PATH = "graphql";
        /// <summary>
        /// The {playbackLogId} placeholder is passed through unchanged; it is the same text as
        /// ReportGeneratorParameters.PLAYBACK_LOG_URL_TEMPLATE_REPLACE_KEY.
        /// </summary>
        public const string PLAYBACK_LOG_URL_TEMPLATE = "playback-logs/{playbackLogId}";
        public const string REPORT_GENERATOR_APPLICATION_PATH = "ReportGenerator/AlraLio.Report.Generator"; // the built apphost (Windows adds .exe)
        /// <summary>
        /// Sets the timeout in milliseconds: 300000 ms is five minutes.
        /// </summary>
        public const int REPORT_GENERATION_TIMEOUT = 300000;

        private readonly IReportGeneratorApplicationParametersBuilder _applicationParamatersBuilder;
        private readonly IReportGeneratorApplicationManager _applicationManager;
        private readonly IConfiguration _configuration;

        public ReportGeneratorApplicationRunner(IReportGeneratorApplicationParametersBuilder applicationParamatersBuilder, IReportGeneratorApplicationManager applicationManager, IConfiguration configuration)
        {
            _applicationParamatersBuilder = applicationParamatersBuilder ?? throw new ArgumentNullException(nameof(applicationParamatersBuilder));
            _applicationManager = applicationManager ?? throw new ArgumentNullException(nameof(applicationManager));
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public ReportOutputDto Run(ReportRequest request, string reportFilePath, IEnumerable<long> graphProjectsIds, string filtersDisplayName)
        {
            var procesStartInfo = GetProcessStartInfo(request, reportFilePath, graphProjectsIds, filtersDisplayName);
            _applicationManager.Start(procesStartInfo);
            // Standard error is read on a separate task while this thread waits for the process,
            // and its text is collected only when it is needed.
            var errorReadTask = Task.Run(() => _applicationManager.GetProcessStandartError());
            _applicationManager.WaitForExit(REPORT_GENERATION_TIMEOUT);

            // Standard output is read only after the wait, and it serves both as the failure
            // detail and as the success payload.
            var processOutput = _applicationManager.GetProcessStandartOutput();

            if (_applicationManager.GetExitCode() != 0)
            {
                // The error task's result is consumed only on the failure path.
                var errorMessage = errorReadTask.Result;

                return new ReportOutputDto
                {
                    ErrorMessage = $"Retorno do processo: {processOutput}. Erro: {errorMessage}"
                };
            }

            // Deserialization uses the default case-sensitive options, so the output must be a
            // JSON object whose names match FilePath and ErrorMessage exactly. If the output
            // carries an ErrorMessage, the result still counts as failed.
            var report = JsonSerializer.Deserialize<ReportOutputDto>(processOutput);

            return report;
        }

        private ProcessStartInfo GetProcessStartInfo(ReportRequest request, string reportFilePath, IEnumerable<long> graphProjectsIds, string filtersDisplayName)
        {
            // Both paths are resolved against the application base directory. The working
            // directory is the generator's own folder, e.g. <base>/ReportGenerator.
            return new ProcessStartInfo
            {
                WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(REPORT_GENERATOR_APPLICATION_PATH)),
                FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, REPORT_GENERATOR_APPLICATION_PATH),
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                Verb = "runas",
                Arguments = GetProcessArguments(request, reportFilePath, graphProjectsIds, filtersDisplayName)
            };
        }

        private string GetProcessArguments(ReportRequest request, string reportFilePath, IEnumerable<long> graphProjectsIds, string filtersDisplayName)
        {
            var graphProjectsApiUrl = GetFetchGraphProjectsApiUrl();
            var playbackLogUrlTemplate = GetPlayBackLogUrlTemplate();

            // The values are chained into the builder, and GenerateArgs produces the single
            // argument string that ProcessStartInfo expects.
            var arguments = _applicationParamatersBuilder
                .AddFetchGraphProjectsApiUrl(graphProjectsApiUrl)
                .AddPlaybackLogUrlTemplate(playbackLogUrlTemplate)
                .AddAuthToken(request.AuthToken)
                .AddReportFilePath(reportFilePath)
                .AddGraphProjectsIds(graphProjectsIds)
                .AddRequestedByUserDisplayName(request.RequestedByUserDisplayName)
                .AddFiltersDisplayName(filtersDisplayName)
                .GenerateArgs();

            return arguments;
        }

        private string GetFetchGraphProjectsApiUrl()
        {
            // With Endpoint set to "host", this gives "host/graphql".
            return $"{GetHostEndpoint()}/{GRAPHQL_ROUTE_PATH}";
        }

        private string GetPlayBackLogUrlTemplate()
        {
            // With Endpoint set to "host", this gives "host/playback-logs/{playbackLogId}".
            return $"{GetHostEndpoint()}/{PLAYBACK_LOG_URL_TEMPLATE}";
        }

        private string GetHostEndpoint()
        {
            var endpoint = _configuration.GetValue<string>(HOST_ENDPOINT_KEY);

            // A missing or blank endpoint throws while the arguments are being built, before any
            // process is started.
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new Exception("Endereço do Host não foi encontrado nas configurações do sistema.");
            }

            return endpoint;
        }
    }
}
