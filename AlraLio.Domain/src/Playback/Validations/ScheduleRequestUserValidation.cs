/*
 * Builds a one-item validation result for a schedule request, keyed on User. The flag it passes is
 * true when the user repository finds a user for the request's UserId.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Playback.Validations
{
    public class ScheduleRequestUserValidation : Validation<ScheduleRequest>
    {
        /// <summary>
        /// Only used to look the user up by Id.
        /// </summary>
        private readonly IRepository<User> _userRepository;

        public ScheduleRequestUserValidation(IRepository<User> userRepository)
        {
            _userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
        }

        public override ValidationResult Validate(ScheduleRequest instance)
        {
            var result = new ValidationItem(
                nameof(ScheduleRequest.User),
                NotExistingUser(instance),
                $"O usuário não existe");

            return new ValidationResult(result);
        }

        private bool NotExistingUser(ScheduleRequest instance)
        {
            // True when a user with this Id is found and false when Find returns null, despite the
            // method's name.
            return _userRepository.Find(instance.UserId) != null;
        }
    }
}
