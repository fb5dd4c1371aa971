/*
 * Holds the step total, starting at 1 and only rising: setting 2 when it is 4 leaves 4.
 */
namespace AlraLio.Engine.Activities.Status
{
    public class ActivityStatusSettings
    {
        private int _totalSteps = 1;

        public int TotalSteps
        {
            get => _totalSteps;
            set
            {
                if (value < _totalSteps)
                {
                    value = _totalSteps;
                }

                _totalSteps = value;
            }
        }
    }
}
