using System;

namespace AlraLio.Engine.Applications
{
    /// <summary>
    /// Only process operations work here; service operations always throw.
    /// </summary>
    public class LinuxApplicationManager : ApplicationManagerBase
    {
        public override void StopService(string serviceName, bool uninstall)
        {
            throw new NotImplementedException("Linux is not supported.");
        }

        public override IServiceResource Start(IStartServiceInput input)
        {
            throw new NotImplementedException("Linux is not supported.");
        }
    }
}
