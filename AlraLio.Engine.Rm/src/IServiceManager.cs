/*
 * Stops a named service on a machine and lists the services that run a given executable.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rm
{
    public interface IServiceManager
    {
        bool Stop(string serviceName, string machineName);
        IEnumerable<string> GetServiceOfExecutable(string executableName);
    }
}
