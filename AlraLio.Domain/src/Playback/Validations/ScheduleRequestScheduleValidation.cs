/*
 * Builds a one-item validation result for a schedule request, keyed on Schedule. The flag it
 * passes is true when the schedule repository finds a schedule for the request's ScheduleId.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Playback.Validations
{
    public class ScheduleRequestScheduleValidation : Validation<ScheduleRequest>
    {
        /// <summary>
        /// Only used to look the schedule up by Id.
        /// </summary>
        private readonly IRepository<Schedule> _scheduleRepository;

        public ScheduleRequestScheduleValidation(IRepository<Schedule> scheduleRepository)
        {
            _scheduleRepository = scheduleRepository ?? throw new ArgumentNullException(nameof(scheduleRepository));
        }

        public override ValidationResult Validate(ScheduleRequest instance)
        {
            var result = new ValidationItem(
                nameof(ScheduleRequest.Schedule),
                NotExistingSchedule(instance),
                $"O agendamento não existe");

            return new ValidationResult(result);
        }

        private bool NotExistingSchedule(ScheduleRequest instance)
        {
            // True when Find returns a schedule for this Id and false when it returns null,
            // despite the method's name.
            return _scheduleRepository.Find(instance.ScheduleId) != null;
        }
    }
}
