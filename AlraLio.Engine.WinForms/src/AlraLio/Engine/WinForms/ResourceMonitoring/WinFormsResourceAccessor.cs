/*
 * Gives the timeout logic its CPU and memory trackers, taken from each tracker's Instance property
 * rather than created per call.
 */
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Engine.WinForms.ResourceMonitoring
{
    public class WinFormsResourceAccessor : IWinFormsResourceAccessor
    {
        public IWinFormsResourceUsageTracker GetCpu()
        {
            return CpuResourceUsageTracker.Instance;
        }

        public IWinFormsResourceUsageTracker GetMemory()
        {
            return MemoryResourceUsageTracker.Instance;
        }
    }
}
