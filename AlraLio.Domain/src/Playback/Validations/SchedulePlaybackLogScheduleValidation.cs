/*
 * Builds a one-item validation result for a schedule playback log, keyed on Schedule. The flag it
 * passes is true when the schedule repository finds a schedule for the log's ScheduleId.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Playback.Validations
{
    public class SchedulePlaybackLogScheduleValidation : Validation<SchedulePlaybackLog>
    {
        /// <summary>
        /// Only used to look the schedule up by Id.
        /// </summary>
        private readonly IRepository<Schedule> _scheduleRepository;

        public SchedulePlaybackLogScheduleValidation(IRepository<Schedule> scheduleRepository)
        {
            _scheduleRepository = scheduleRepository ?? throw new ArgumentNullException(nameof(scheduleRepository));
        }

        public override ValidationResult Validate(SchedulePlaybackLog instance)
        {
            var result = new ValidationItem(
                nameof(SchedulePlaybackLog.Schedule),
                NotExistingSchedule(instance),
                $"O agendamento não existe");

            return new ValidationResult(result);
        }

        private bool NotExistingSchedule(SchedulePlaybackLog instance)
        {
            // True when a schedule with this Id is found and false when Find returns null, despite
            // the method's name.
            return _scheduleRepository.Find(instance.ScheduleId) != null;
        }
    }
}
