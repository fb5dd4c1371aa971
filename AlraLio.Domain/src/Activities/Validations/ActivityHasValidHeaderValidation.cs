/*
 * Checks that an activity refers to an existing header, either through its loaded ActivityHeader
 * or by looking up ActivityHeaderId in the header repository.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Validations
{
    public class ActivityHasValidHeaderValidation<T> : IValidation<T> where T : Activity
    {
        private readonly IRepository<ActivityHeader> _headers;

        public ActivityHasValidHeaderValidation(IRepository<ActivityHeader> headers)
        {
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        /// <summary>
        /// The boolean comes from the full result, so both entry points apply the same rule.
        /// </summary>
        public bool IsValid(T instance) => Validate(instance).IsValid;

        public ValidationResult Validate(T instance)
        {
            // The || short-circuits, so the repository lookup runs only when the ActivityHeader
            // navigation is null.
            return new ValidationResult(new[]
            {
                new ValidationItem(
                    nameof(instance.ActivityHeaderId),
                    instance.ActivityHeader != null || _headers.Find(instance.ActivityHeaderId) != null,
                    $"Atividade deve possuir um cabecalho válido"),
            });
        }
    }
}
