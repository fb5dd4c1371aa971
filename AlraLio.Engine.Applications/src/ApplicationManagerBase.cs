/*
 * Supplies the process-handling half of IApplicationManager that both platform managers share, and
 * leaves service start and stop to subclasses. Start turns an IStartProcessInput into a
 * ProcessStartInfo through the overridable CreateProcessStartInfo, then hands both to
 * ProcessResource.StartProcess. The close methods wrap each target Process in a ProcessResource
 * only to reuse its Kill logic, and dispose it right away. A small extension class adds closing by
 * name, routed through the manager's own CloseProcess.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace AlraLio.Engine.Applications
{
    public abstract class ApplicationManagerBase : IApplicationManager
    {
        public abstract IServiceResource Start(IStartServiceInput input);
        public abstract void StopService(string serviceName, bool uninstall);

        /// <summary>
        /// Process.GetProcessById throws ArgumentException when no process has this id, so closing
        /// a pid that has already ended raises an error instead of doing nothing.
        /// </summary>
        public void CloseProcess(int pid)
        {
            using (var process = Process.GetProcessById(pid))
            {
                using (var res = new ProcessResource(process))
                {
                    res.Kill();
                }
            }
        }

        /// <summary>
        /// When nothing matches the name, nothing is closed and no error is raised. Matched
        /// processes are killed and disposed one at a time, and an exception from one of them ends
        /// the loop for the rest.
        /// </summary>
        public void CloseProcessByName(string name)
        {
            var processes = Process.GetProcessesByName(name);
            foreach (var process in processes)
            {
                using (var res = new ProcessResource(process))
                {
                    res.Kill();
                }
            }
        }

        public IProcessResource Start(IStartProcessInput input)
        {
            var startInfo = CreateProcessStartInfo(input);

            // executa
            try
            {
                return ProcessResource.StartProcess(startInfo, input);
            }
            catch (Win32Exception e) when (e.NativeErrorCode == 2)
            {
                throw new ProcessStartException(input.FilePath, e);
            }
        }

        /// <summary>
        /// Subclasses build on this result. LinuxApplicationManager calls it and then rewrites
        /// FileName and Arguments.
        /// </summary>
        protected virtual ProcessStartInfo CreateProcessStartInfo(IStartProcessInput input)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = input.FilePath,
                CreateNoWindow = input.RunInBackground,
                Arguments = input.Arguments ?? string.Empty,
                WorkingDirectory = input.WorkingDirectory ?? Path.GetDirectoryName(input.FilePath),
                RedirectStandardOutput = input.RedirectStandardOutput,
                RedirectStandardError = input.RedirectStandardError,
                UseShellExecute = false
            };

            // One encoding applies to each redirected stream. It is ignored when neither stream is
            // redirected.
            if (input.OutputEncoding != null)
            {
                if (input.RedirectStandardOutput)
                    startInfo.StandardOutputEncoding = input.OutputEncoding;

                if (input.RedirectStandardError)
                    startInfo.StandardErrorEncoding = input.OutputEncoding;
            }

            if (input.RunAs != null)
            {
                startInfo.Domain = input.RunAs.Domain;
                startInfo.UserName = input.RunAs.Username;
                startInfo.Password = input.RunAs.GetSecurePassword();
            }

            // Elevation requires launching through the shell, and shell launches cannot redirect
            // streams. Redirect requests are therefore rejected here instead of being dropped.
            if (input.RunAsAdministrator)
            {
                if (input.RedirectStandardOutput
                    || input.RedirectStandardError)
                {
                    throw new InvalidOperationException("Não é possível redirecionar a saída padrão ao executar um processo como administrador");
                }

                startInfo.UseShellExecute = true;
                startInfo.Verb = "runas";
            }

            return startInfo;
        }
    }

    public static class ApplicationManagerExtensions
    {
        /// <summary>
        /// Unlike the instance CloseProcessByName, this looks up the processes itself and passes
        /// each id back through the manager, so platform dispatch happens for every process.
        /// </summary>
        public static void CloseProcess(this IApplicationManager manager, string processName)
        {
            var processes = Process.GetProcessesByName(processName);
            foreach (var proc in processes)
            {
                manager.CloseProcess(proc.Id);
            }
        }
    }
}
