/*
 * Generic validation for any environment-related entity, checking that its environment reference
 * resolves. An already-loaded Environment navigation is enough. Otherwise the EnvironmentId is
 * looked up through the repository.
 */
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Contracts;
using AlraLio.Domain.Environments.Entities;
using System.Collections.Generic;
using System;

namespace AlraLio.Domain.Environments.Validations
{
    public class EnvironmentRelatedValidation<T> : Validation<T> where T : IEnvironmentSettingsRelated
    {
        private readonly IRepository<EnvironmentSettings> _environments;

        public EnvironmentRelatedValidation(IRepository<EnvironmentSettings> environments)
        {
            _environments = environments ?? throw new ArgumentNullException(nameof(environments));
        }

        public override ValidationResult Validate(T instance)
        {
            // Because of the short-circuit ||, Exists is only queried when Environment is null, so
            // a loaded reference skips the repository call.
            return new ValidationResult(new List<ValidationItem>()
            {
                new ValidationItem(nameof(instance.EnvironmentId),
                                    instance.Environment != null || _environments.Exists(instance.EnvironmentId),
                                    "Ambiente informado é invalido"),
            });
        }
    }
}
