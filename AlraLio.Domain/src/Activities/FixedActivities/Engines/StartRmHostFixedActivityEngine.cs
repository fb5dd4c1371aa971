using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Applications;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.FixedActivities.Engines
{
    /// <summary>
    /// Stops the services running RM.Host.exe, prepares its config in the environment's work
    /// directory, points DefaultDb to the alias resource, starts it and waits for its port. The
    /// process is published as "rmHostExe-process" and the DefaultDb found before the change as
    /// "rmHostDefaultDb", so the project closes the one and restores the other when it finishes.
    /// </summary>
    public class StartRmHostFixedActivityEngine : IActivityEngine<StartRmHostFixedActivity>
    {
        public const string RM_HOST_EXE_FILE_NAME = "RM.Host.exe";
        public const string PROCESS_RESOURCE_NAME = "rmHostExe-process";
        public const string DEFAULT_DB_RESOURCE_NAME = "rmHostDefaultDb";
        private const int CONFIG_RESET_MAX_TRIES = 3;

        private readonly IApplicationManager _applicationManager;
        private readonly IRMHostConfigManager _configManager;
        private readonly IDefaultDbManager _defaultDbManager;
        private readonly IServiceManager _serviceManager;

        public StartRmHostFixedActivityEngine(IApplicationManager applicationManager, IRMHostConfigManager configManager, IDefaultDbManager defaultDbManager, IServiceManager serviceManager)
        {
            _applicationManager = applicationManager ?? throw new ArgumentNullException(nameof(applicationManager));
            _configManager = configManager ?? throw new ArgumentNullException(nameof(configManager));
            _defaultDbManager = defaultDbManager ?? throw new ArgumentNullException(nameof(defaultDbManager));
            _serviceManager = serviceManager ?? throw new ArgumentNullException(nameof(serviceManager));
        }

        public void Execute(IActivityContext<StartRmHostFixedActivity> context)
        {
            context.CancellationToken.ThrowIfCancellationRequested();

            var input = context.Parameters.Get<IniciarRMHostInput>();
            var rmPath = context.Environment.WorkDirectory;
            var exePath = Path.Combine(rmPath, RM_HOST_EXE_FILE_NAME);
            var configPath = exePath + ".config";
            var step = 0;

            // A running service would hold the host's port, so it is stopped first.
            foreach (var service in _serviceManager.GetServiceOfExecutable(RM_HOST_EXE_FILE_NAME))
            {
                if (_serviceManager.Stop(service, "."))
                    context.Status.AddStage(++step, $"Serviço {service} parado");
            }

            context.Status.AddStage(++step, $"Configurando {configPath}");
            var alias = context.Resources.WithType<IAliasResource>().LastOrDefault();
            var (isSuccess, message) = _configManager.TryResetConfigSettings(() =>
            {
                _configManager.SetDefaultConfigurations(configPath);
                _configManager.SetAppSettingsDefaults(configPath);
                input.AppSettings?.ToList().ForEach(x => _configManager.SetAppSettingsKeyValue(x.Key, x.Value, configPath));
            }, configPath, CONFIG_RESET_MAX_TRIES);

            if (!isSuccess)
            {
                context.Status.SetFailed(message);
                return;
            }

            if (alias != null)
            {
                // The DefaultDb in place is published before it is replaced, so it can be put back.
                context.Resources.Add(_defaultDbManager.GetFromRmHostExeConfig(configPath), DEFAULT_DB_RESOURCE_NAME);
                _configManager.SetAppSettingsKeyValue(DefaultDbResource.DEFAULT_DB_KEY, alias.Name, configPath);
                context.Status.AddStage(++step, $"DefaultDb alterado para {alias.Name}");
            }

            context.CancellationToken.ThrowIfCancellationRequested();
            context.Status.AddStage(++step, $"Iniciando {exePath}");

            var process = _applicationManager.Start(new StartProcessInput
            {
                FilePath = exePath,
                WorkingDirectory = rmPath,
                Arguments = input.ProcessArguments,
                RunInBackground = true
            });

            // Published before waiting, so the process is closed at the end even when it fails
            // to initialize.
            context.Resources.Add(process, PROCESS_RESOURCE_NAME);

            var port = _configManager.GetAppSettingsValueByKey(RMHostConfig.AppSettings.PortKey, configPath);

            if (!WaitForInitialization(process, port, input.Timeout, context.CancellationToken))
            {
                context.Status.SetFailed($"O {RM_HOST_EXE_FILE_NAME} não foi inicializado em {input.Timeout} segundos.");
                return;
            }

            context.Status.SetCompleted($"{RM_HOST_EXE_FILE_NAME} iniciado. Processo {process.Pid}.");
        }

        /// <summary>
        /// Timeout is in seconds. The host is ready once its configured port accepts connections;
        /// without a port in the config, a process that has not exited counts as started.
        /// </summary>
        private static bool WaitForInitialization(IProcessResource process, string port, int timeoutSeconds, CancellationToken cancellationToken)
        {
            if (!int.TryParse(port, out var portNumber))
            {
                return !process.HasExited;
            }

            var deadline = DateTime.UtcNow.AddSeconds(timeoutSeconds);

            while (!process.HasExited && DateTime.UtcNow < deadline)
            {
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    using var client = new TcpClient();
                    client.Connect("localhost", portNumber);
                    return true;
                }
                catch (SocketException)
                {
                    Thread.Sleep(1000);
                }
            }

            return false;
        }
    }
}
