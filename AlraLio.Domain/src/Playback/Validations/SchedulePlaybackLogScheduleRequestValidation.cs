/*
 * Builds a one-item validation result for a schedule playback log, keyed on ScheduleRequest. The
 * flag it passes is true when the repository finds a request for the log's ScheduleRequestId.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Domain.Playback.Validations
{
    public class SchedulePlaybackLogScheduleRequestValidation : Validation<SchedulePlaybackLog>
    {
        /// <summary>
        /// Only used to look the request up by Id.
        /// </summary>
        private readonly IRepository<ScheduleRequest> _scheduleRequestRepository;

        public SchedulePlaybackLogScheduleRequestValidation(IRepository<ScheduleRequest> scheduleRequestRepository)
        {
            _scheduleRequestRepository = scheduleRequestRepository ?? throw new ArgumentNullException(nameof(scheduleRequestRepository));
        }

        public override ValidationResult Validate(SchedulePlaybackLog instance)
        {
            var result = new ValidationItem(
                nameof(SchedulePlaybackLog.ScheduleRequest),
                NotExistingScheduleRequest(instance),
                $"A requisição de agendamento não existe");

            return new ValidationResult(result);
        }

        private bool NotExistingScheduleRequest(SchedulePlaybackLog instance)
        {
            // True when Find returns a request for this Id and false when it returns null, despite
            // the method's name.
            return _scheduleRequestRepository.Find(instance.ScheduleRequestId) != null;
        }
    }
}
