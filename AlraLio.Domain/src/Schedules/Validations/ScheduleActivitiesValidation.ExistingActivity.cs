using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public partial class ScheduleActivitiesValidation
    {
        /// <summary>
        /// Returns true when every listed activity exists. A null list passes, since the emptiness
        /// rule already reports it.
        /// </summary>
        private bool NotExistingActivity(Schedule schedule)
        {
            if (schedule.Activities == null)
            {
                return true;
            }

            return schedule.Activities.All(x => _activityRepository.Exists(x.ActivityId));
        }
    }
}
