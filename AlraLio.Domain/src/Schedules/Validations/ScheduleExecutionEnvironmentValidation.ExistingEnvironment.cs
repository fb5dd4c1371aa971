using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public partial class ScheduleExecutionEnvironmentValidation
    {
        /// <summary>
        /// Returns true when every listed environment exists. A null list passes, since the
        /// emptiness rule already reports it.
        /// </summary>
        private bool NotExistingEnvironment(Schedule schedule)
        {
            if (schedule.ExecutionEnvironments == null)
            {
                return true;
            }

            return schedule.ExecutionEnvironments.All(x => _environmentRepository.Exists(x.EnvironmentId));
        }
    }
}
