/*
 * Declares a check of the loaded state and a call that marks health.
 */
namespace AlraLio.Host.Services.Dashboards.Services
{
    public interface IQualityDashboardHealthChecker
    {
        bool IsLoaded();

        void MarkAsHealth();
    }
}
