/*
 * Reports physical memory usage as a percent, combining WMI's installed capacity, read once at
 * construction, with the live available-memory counter read on each call.
 */
using System;
using System.Diagnostics;
using System.Management;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Engine.WinForms.ResourceMonitoring
{
    public class MemoryResourceUsageTracker : Singleton<MemoryResourceUsageTracker>, IWinFormsResourceUsageTracker
    {
        private readonly ulong _totalMemory;
        private readonly PerformanceCounter _available;

        public MemoryResourceUsageTracker()
        {
            // Only Windows has the counter and WMI; elsewhere the usage reads 0.
            if (!OperatingSystem.IsWindows())
                return;
            _available = new PerformanceCounter("Memory", "Available MBytes");
            _totalMemory = GetTotalMemoryMB();
        }

        public float GetUsagePercent()
        {
            if (_available == null)
                return 0;
            // Both sides are in megabytes, so 16384 MB installed and 4096 available give (12288 *
            // 100) / 16384 = 75.
            return ((_totalMemory - _available.NextValue()) * 100) / _totalMemory;
        }

        private ulong GetTotalMemoryMB()
        {
            ulong installedMemory = 0;

            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("Select * From Win32_PhysicalMemory");
            foreach (ManagementObject getData in searcher.Get())
            {
                installedMemory += (ulong)getData.GetPropertyValue("Capacity");
            }

            // WMI reports Capacity per module in bytes, and dividing by 1048576 (2^20) turns the
            // sum into megabytes.
            return installedMemory / 1048576;
        }
    }
}
