/*
 * Dashboard entry tying a test plan to its latest playback log detail. ExecutionAverage is kept as
 * a string.
 */
namespace AlraLio.Business.Entities
{
    public class QualityDashboardItem
    {
        public int TestPlanId { get; set; }
        public virtual TestPlan TestPlan { get; set; }

        public int LastPlaybackLogId { get; set; }
        public virtual PlaybackLogDetail LastPlaybackLog { get; set; }

        public string ExecutionAverage { get; set; }
    }
}
