/*
 * Controls and locates Windows services. One method stops a named service on a given machine and
 * waits for it to finish; the other scans the registry's service entries for those whose
 * executable path contains a given name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AlraLio.Engine.Rm
{
    public class ServiceManager : IServiceManager
    {
        public bool Stop(string serviceName, string machineName)
        {
            var sc = new ServiceController(serviceName, machineName);

            // A service that cannot accept a stop, including one already stopped, returns false
            // without waiting.
            if(sc.CanStop)
            {
                sc.Stop();
                // WaitForStatus without a timeout blocks until the service reports Stopped.
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Busca os serviços relacionados ao componente informado.
        /// </summary>
        /// <param name="executableName">Nome do executável para obter os serviços.</param>
        /// <returns>Uma enumeração dos serviços relacionados ao componente.</returns>
        public IEnumerable<string> GetServiceOfExecutable(string executableName)
        {
            var foundServices = new List<string>();

            // On other platforms the registry is not read and the list stays empty.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using (RegistryKey system = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services"))
                {
                    foreach (var serviceName in system.GetSubKeyNames())
                    {
                        // Entries whose ImagePath is missing or not a string give null and are
                        // skipped by the check below.
                        var servicePath = system.OpenSubKey(serviceName).GetValue("ImagePath") as string;

                        // The match is a case-insensitive substring test on ImagePath, so
                        // 'rm.host' matches a path ending in 'RM.Host.exe', and a short name can
                        // match several services.
                        if (!string.IsNullOrEmpty(servicePath)
                            && servicePath.ToUpper().Contains(executableName.ToUpper()))
                        {
                            foundServices.Add(serviceName);
                        }
                    }
                }
            }

            return foundServices;
        }
    }
}
