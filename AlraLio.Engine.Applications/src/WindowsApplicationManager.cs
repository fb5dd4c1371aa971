/*
 * Installs, starts, stops and removes Windows services by running the sc command elevated through
 * the base process start, and reaches the installed service through ServiceController. Start runs
 * sc create and waits for it to finish. It then starts the service if it is not already running
 * and waits up to InitTimeout seconds for it to run. StopService stops the service and, when
 * asked, runs sc delete without waiting for it.
 */
using System;
using System.ServiceProcess;
using AlraLio.Engine.Applications.Extensions;

namespace AlraLio.Engine.Applications
{
    public class WindowsApplicationManager :ApplicationManagerBase
    {
        public override IServiceResource Start(IStartServiceInput input)
        {
            var startParams = CreateProcessInstallationInput(input);
            var innerProcess = Start(startParams);

            // Blocks until sc create finishes, so the service exists before ServiceController
            // looks it up.
            innerProcess.WaitProcess();

            var innerService = new ServiceController(input.ServiceName);

            if (innerService.Status != ServiceControllerStatus.Running)
            {
                innerService.Start();
                // WaitForStatus throws System.ServiceProcess.TimeoutException if the service is
                // not running within InitTimeout seconds, which is 120 by default.
                innerService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(input.InitTimeout));
            }

            // The one-argument constructor is used, so the returned resource carries no
            // StartParams.
            return new ServiceResource(innerService);
        }

        /// <summary>
        /// The default of true applies only when the method is called through this concrete type.
        /// Calls through IApplicationManager always pass the argument.
        /// </summary>
        public override void StopService(string serviceName, bool uninstall = true)
        {
            using (var service = new ServiceController(serviceName))
            {
                service.Stop();

                if (uninstall)
                {
                    UnistallService(serviceName);
                }
            }
        }

        private StartProcessInput CreateProcessInstallationInput(IStartServiceInput input)
        {
            // For example, ServiceName TF_x, FilePath app.exe and Arguments -y produce: create
            // TF_x binpath= "app.exe -y". The space after each "=" is part of sc's option syntax.
            var arguments = $"create {input.ServiceName} binpath= \"{input.FilePath} {input.Arguments}\" ";

            if (input.RunAs != null)
            {
                arguments += $" obj= \"{input.RunAs.Username}\" password= \"{input.RunAs.Password}\" ";
            }

            return new StartProcessInput()
            {
                FilePath = "sc",
                RunAsAdministrator = true,
                Arguments = arguments,
                RunInBackground = true
            };
        }

        private void UnistallService(string serviceName)
        {
            var arguments = $"delete {serviceName}";

            var startParams = new StartProcessInput
            {
                FilePath = "sc",
                RunAsAdministrator = true,
                Arguments = arguments,
                RunInBackground = true
            };

            // StopService returns without waiting for sc delete to finish.
            Start(startParams);
        }
    }
}
