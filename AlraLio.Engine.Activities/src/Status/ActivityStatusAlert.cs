/*
 * An alert carries the same step, message and timestamp as a stage but is kept in its own list.
 */
namespace AlraLio.Engine.Activities.Status
{
    public class ActivityStatusAlert : ActivityStatusStage, IActivityStatusAlert
    {
        public ActivityStatusAlert(int step, string message) : base(step, message)
        {
        }
    }
}
