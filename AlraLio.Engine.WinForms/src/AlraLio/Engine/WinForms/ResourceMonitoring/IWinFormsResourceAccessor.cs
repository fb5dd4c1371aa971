namespace AlraLio.Engine.WinForms.ResourceMonitoring
{
    /// <summary>
    /// Hands out the CPU and memory usage trackers.
    /// </summary>
    public interface IWinFormsResourceAccessor
    {
        IWinFormsResourceUsageTracker GetCpu();
        IWinFormsResourceUsageTracker GetMemory();
    }
}
