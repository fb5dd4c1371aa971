using System;
using System.Diagnostics;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Engine.WinForms.ResourceMonitoring
{
    public class CpuResourceUsageTracker : Singleton<CpuResourceUsageTracker>, IWinFormsResourceUsageTracker
    {
        private readonly PerformanceCounter _counter;

        public CpuResourceUsageTracker()
        {
            // Total processor time across all cores, opened read-only. Only Windows has the
            // counter; elsewhere the usage reads 0.
            if (OperatingSystem.IsWindows())
                _counter = new PerformanceCounter("Processor", "% Processor Time", "_Total", true);
        }

        public float GetUsagePercent()
        {
            // With PerformanceCounter, the first NextValue call on a counter returns 0, so the
            // first sample never reaches a threshold.
            return _counter?.NextValue() ?? 0;
        }
    }
}
