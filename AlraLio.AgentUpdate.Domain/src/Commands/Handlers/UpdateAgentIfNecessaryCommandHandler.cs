/*
 * Checks through the mediator whether the running agent may update and, if so, claims the update,
 * downloads the updater executable into a temporary directory and launches it through cmd.exe. The
 * updater gets the agent's own executable path and the configured host address as arguments.
 * Handle drives CanUpdateAgent, then Execute, which runs acquire, download-and-write and process
 * start in that order. The handler does not wait for the launched updater to finish.
 */
using MediatR;
using Microsoft.Extensions.Configuration;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.AgentUpdate.Domain.Commands.Requests;
using AlraLio.AgentUpdate.Domain.Commands.Responses;
using AlraLio.AgentUpdate.Domain.Queries.Requests;
using AlraLio.AgentUpdate.Domain.Services;
using AlraLio.Abstractions.IO;

namespace AlraLio.AgentUpdate.Domain.Commands.Handlers
{
    public class UpdateAgentIfNecessaryCommandHandler : IRequestHandler<UpdateAgentIfNecessaryCommandRequest, UpdateAgentIfNecessaryCommandResponse>
    {
        private const string AUTO_UDPATE_DIRECTORY_NAME = "AutoUpdate";
        private const string AUTO_UDPATE_FILE_NAME = "AlraLio.AutoUpdate.exe";
        /// <summary>
        /// Configuration key read by GetHostUrl; a missing key yields null, which reaches the
        /// command line as an empty quoted argument.
        /// </summary>
        private const string HOST_URL_CONFIGURATION_KEY = "HostAddress";

        private readonly IAlraLioHostService _alraLioHostService;
        private readonly IAutoUpdateService _autoUpdateService;
        private readonly IConfiguration _configuration;
        private readonly IMediator _mediator;

        public UpdateAgentIfNecessaryCommandHandler(IAlraLioHostService alraLioHostService, IAutoUpdateService autoUpdateService, IConfiguration configuration, IMediator mediator)
        {
            _alraLioHostService = alraLioHostService ?? throw new ArgumentNullException(nameof(alraLioHostService));
            _autoUpdateService = autoUpdateService ?? throw new ArgumentNullException(nameof(autoUpdateService));
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _mediator = mediator ?? throw new ArgumentNullException(nameof(mediator));
        }

        public async Task<UpdateAgentIfNecessaryCommandResponse> Handle(UpdateAgentIfNecessaryCommandRequest request, CancellationToken cancellationToken)
        {
            // The same empty response is returned whether or not an update was started, so the
            // result does not tell the caller which happened.
            if (await CanUpdateAgent(request.AgentVersion))
            {
                await Execute();
            }

            return new UpdateAgentIfNecessaryCommandResponse();
        }

        private async Task<bool> CanUpdateAgent(string agentVersion)
        {
            var canUpdateAgentQueryRequest = new CanUpdateAgentQueryRequest() { AgentVersion = agentVersion };
            // Dispatched as CanUpdateAgentQueryRequest, which CanUpdateAgentQueryHandler answers.
            var canUpdateAgentQueryResponse = await _mediator.Send(canUpdateAgentQueryRequest);

            return canUpdateAgentQueryResponse.CanUpdate;
        }

        private async Task Execute()
        {
            // Called before any download or file write, so the update is claimed ahead of the
            // steps that can fail.
            _autoUpdateService.AcquireUpdate();

            var autoUpdatePath = await GetAutoUpdate();

            StartAutoUpdateProcess(autoUpdatePath);
        }

        private async Task<string> GetAutoUpdate()
        {
            var autoUpdateFileBytes = await _alraLioHostService.DownloadAgentAutoUpdateAsync();

            var autoUpdatePath = GetAutoUpdatePath();
            // WriteAllBytes creates the file, or overwrites it if it already exists at that path.
            File.WriteAllBytes(autoUpdatePath, autoUpdateFileBytes);

            return autoUpdatePath;
        }

        private string GetAutoUpdatePath()
        {
            var tempRandomDir = AlraLioDirectory.TempRandom(AUTO_UDPATE_DIRECTORY_NAME);
            return Path.Combine(tempRandomDir, AUTO_UDPATE_FILE_NAME);
        }

        private void StartAutoUpdateProcess(string autoUpdatePath)
        {
            // The updater's own directory becomes the working directory, which lets the start
            // command find the executable by its bare file name.
            var workingDirectory = Directory.GetParent(autoUpdatePath).FullName;
            var args = GetAutoUpdateArgs();

            // cmd.exe /C runs the start command and then exits; start launches the updater as its
            // own process, so the process started here is only the shell.
            var processStartInfo = new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                WorkingDirectory = workingDirectory,
                Arguments = args,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Normal,
                CreateNoWindow = false
            };

            Process.Start(processStartInfo);
        }

        private string GetAutoUpdateArgs()
        {
            var currentPath = GetAgentCurrentPath();
            var hostUrl = GetHostUrl();

            // Example: agent at C:\Agent\Agent.exe with host value myhost gives /C start
            // AlraLio.AutoUpdate.exe "C:\Agent\Agent.exe" "myhost".
            return $"/C start {AUTO_UDPATE_FILE_NAME} \"{RemoveQuotes(currentPath)}\" \"{RemoveQuotes(hostUrl)}\"";
        }

        private string RemoveQuotes(string value)
        {
            // Strips every double quote so a value cannot close the quoted argument it is wrapped
            // in; null stays null and is then interpolated as empty text.
            return value?.Replace("\"", string.Empty);
        }

        private string GetAgentCurrentPath()
        {
            // The main module path of the running process, passed to the updater as its first
            // argument.
            return Process.GetCurrentProcess().MainModule.FileName;
        }

        private string GetHostUrl()
        {
            return _configuration.GetValue<string>(HOST_URL_CONFIGURATION_KEY);
        }
    }
}
