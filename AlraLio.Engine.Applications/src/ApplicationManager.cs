/*
 * Dispatches every application-management call to a platform-specific implementation chosen at
 * call time. Each public member calls GetManager. GetManager walks a static table that maps OS
 * platforms to implementation types and takes the first platform the runtime reports as current.
 * It then resolves that type from the injected service provider, or builds it with constructor
 * injection if the type is not registered. The lookup is repeated on every call, and this class
 * keeps no implementation instance between calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Engine.Applications
{
    public interface IApplicationManager
    {
        IProcessResource Start(IStartProcessInput input);
        IServiceResource Start(IStartServiceInput input);
        void StopService(string serviceName, bool uninstall);
        void CloseProcess(int pid);
        void CloseProcessByName(string name);
    }

    public class ApplicationManager : IApplicationManager
    {
        private readonly IServiceProvider _services;
        /// <summary>
        /// Windows and Linux are the only mapped platforms, so GetManager throws on any other OS.
        /// </summary>
        private static IDictionary<OSPlatform, Type> _managersMap = new Dictionary<OSPlatform, Type>
        {
            { OSPlatform.Windows, typeof(WindowsApplicationManager) },
            { OSPlatform.Linux, typeof(LinuxApplicationManager) }
        };

        public ApplicationManager(IServiceProvider services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        private IApplicationManager GetManager()
        {
            foreach (var _map in _managersMap)
            {
                if (RuntimeInformation.IsOSPlatform(_map.Key))
                {
                    return ActivatorUtilities.GetServiceOrCreateInstance(_services, _map.Value) as IApplicationManager;
                }
            }

            // Reached when no mapped platform matches the running OS. The message includes the
            // runtime OS description.
            throw new NotImplementedException($"{GetType().FullName} does not contains a map definition for {RuntimeInformation.OSDescription}");
        }

        public IProcessResource Start(IStartProcessInput input)
            => GetManager().Start(input);
        public IServiceResource Start(IStartServiceInput input)
            => GetManager().Start(input);

        public void StopService(string serviceName, bool uninstall)
            => GetManager().StopService(serviceName, uninstall);

        public void CloseProcess(int pid) 
            => GetManager().CloseProcess(pid);

        public void CloseProcessByName(string name)
            => GetManager().CloseProcessByName(name);
    }
}
