namespace AlraLio.Engine.WinForms.ResourceMonitoring
{
    /// <summary>
    /// Current usage of one machine resource, in percent.
    /// </summary>
    public interface IWinFormsResourceUsageTracker
    {
        float GetUsagePercent();
    }
}
