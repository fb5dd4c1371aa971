/*
 * Holds a load flag that starts false and stays true once MarkAsHealth is called.
 */
namespace AlraLio.Host.Services.Dashboards.Services
{
    public class QualityDashboardHealthChecker : IQualityDashboardHealthChecker
    {
        private bool _isLoaded = default;

        public bool IsLoaded()
        {
            return _isLoaded;
        }

        public void MarkAsHealth()
        {
            _isLoaded = true;
        }
    }
}
