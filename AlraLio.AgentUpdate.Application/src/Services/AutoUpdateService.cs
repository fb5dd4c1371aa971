/*
 * Reports the entry assembly's version and keeps a flag that starts true. AcquireUpdate turns it
 * false for good, so CanUpdate allows one update per instance.
 */
using System.Reflection;
using AlraLio.Abstractions.Extensions;
using AlraLio.AgentUpdate.Domain.Services;

namespace AlraLio.AgentUpdate.Application.Services;

public class AutoUpdateService : IAutoUpdateService
{
    private bool _canUpdate;

    public AutoUpdateService()
    {
        _canUpdate = true;
    }

    public void AcquireUpdate()
    {
        _canUpdate = false;
    }

    public string GetAgentCurrentVersion()
    {
        return Assembly.GetEntryAssembly().GetAssemblyVersion();
    }

    public bool CanUpdate()
    {
        return _canUpdate;
    }
}
