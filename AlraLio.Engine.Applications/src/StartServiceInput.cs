/*
 * Describes the inputs for installing and starting a service. The implementation gives each
 * instance a unique service name made of the prefix "TF_" and a new GUID, and an InitTimeout of
 * 120. WindowsApplicationManager reads that timeout as seconds through TimeSpan.FromSeconds.
 */
using System;

namespace AlraLio.Engine.Applications
{
    public interface IStartServiceInput
    {
        string FilePath { get; set; }
        string ServiceName { get; set; }
        string Arguments { get; set; }
        double InitTimeout { get; set; }
        IApplicationLoginInput RunAs { get; set; }
    }
}

namespace AlraLio.Engine.Applications.Inputs
{
    public class StartServiceInput : IStartServiceInput
    {
        public string FilePath { get; set; }
        public string Arguments { get; set; }
        public IApplicationLoginInput RunAs { get; set; }

        public string ServiceName { get; set; } = $"TF_{Guid.NewGuid().ToString()}";
        public double InitTimeout { get; set; } = TimeSpan.FromMinutes(2).TotalSeconds;
    }
}
