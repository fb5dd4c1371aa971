using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Applications;
using AlraLio.Engine.Rm;
using AlraLio.Engine.Rm.RMExe;

namespace AlraLio.Domain.Activities.FixedActivities.Engines
{
    /// <summary>
    /// Prepares RM.exe in the environment's work directory (config defaults, appSettings, WinForms
    /// plug-ins), starts it logged in with the user, password and alias, and publishes the process
    /// as "rmExe-process", which the project closes when it finishes.
    /// </summary>
    public class StartRmExeFixedActivityEngine : IActivityEngine<StartRmExeFixedActivity>
    {
        public const string RM_EXE_FILE_NAME = "RM.exe";
        public const string PROCESS_RESOURCE_NAME = "rmExe-process";
        /// <summary>
        /// Login passed on the command line: user, password and alias.
        /// </summary>
        public const string ARGUMENTS_FORMAT = "\"usuario={0}\" \"senha={1}\" \"alias={2}\"";
        private const int CONFIG_RESET_MAX_TRIES = 3;

        private readonly IApplicationManager _applicationManager;
        private readonly IRMExeConfigManager _configManager;
        private readonly IRMExeWinFormsPluginsManager _pluginsManager;

        public StartRmExeFixedActivityEngine(IApplicationManager applicationManager, IRMExeConfigManager configManager, IRMExeWinFormsPluginsManager pluginsManager)
        {
            _applicationManager = applicationManager ?? throw new ArgumentNullException(nameof(applicationManager));
            _configManager = configManager ?? throw new ArgumentNullException(nameof(configManager));
            _pluginsManager = pluginsManager ?? throw new ArgumentNullException(nameof(pluginsManager));
        }

        public void Execute(IActivityContext<StartRmExeFixedActivity> context)
        {
            context.CancellationToken.ThrowIfCancellationRequested();

            var input = context.Parameters.Get<IniciarRMExeInput>();
            var rmPath = context.Environment.WorkDirectory;
            var exePath = Path.Combine(rmPath, RM_EXE_FILE_NAME);
            var configPath = exePath + ".config";

            // An Alias parameter wins; otherwise the last alias resource of the context is used.
            var alias = string.IsNullOrWhiteSpace(input.Alias)
                ? context.Resources.WithType<IAliasResource>().LastOrDefault()?.Name
                : input.Alias;

            if (string.IsNullOrWhiteSpace(alias))
            {
                context.Status.SetFailed("É necessário informar um alias via parâmetro Alias ou via recurso no projeto.");
                return;
            }

            context.Status.AddStage(1, $"Configurando {configPath}");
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

            _pluginsManager.CopyWinFormsPluginsToRMDirectoryIfNecessary(rmPath, Assembly.GetEntryAssembly()?.Location ?? AppContext.BaseDirectory);

            context.CancellationToken.ThrowIfCancellationRequested();
            context.Status.AddStage(2, $"Iniciando {exePath} com o usuário {input.Usuario} e o alias {alias}");

            var process = _applicationManager.Start(new StartProcessInput
            {
                FilePath = exePath,
                WorkingDirectory = rmPath,
                Arguments = string.Format(ARGUMENTS_FORMAT, input.Usuario, input.Senha, alias)
            });

            // Published before waiting, so the process is closed at the end even when it fails
            // to initialize.
            context.Resources.Add(process, PROCESS_RESOURCE_NAME);

            if (!WaitForInitialization(process, input.Timeout))
            {
                context.Status.SetFailed($"O {RM_EXE_FILE_NAME} não foi inicializado em {input.Timeout} segundos.");
                return;
            }

            context.Status.SetCompleted($"{RM_EXE_FILE_NAME} iniciado. Processo {process.Pid}.");
        }

        /// <summary>
        /// Timeout is in seconds. Windows reports a desktop program ready when its message loop
        /// goes idle; elsewhere only a process that has not exited counts as started.
        /// </summary>
        private static bool WaitForInitialization(IProcessResource process, int timeoutSeconds)
        {
            if (OperatingSystem.IsWindows())
            {
                using var started = Process.GetProcessById(process.Pid);
                return started.WaitForInputIdle(timeoutSeconds * 1000);
            }

            return !process.HasExited;
        }
    }
}
