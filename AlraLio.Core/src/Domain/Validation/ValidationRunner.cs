/*
 * Resolves each validation in the collection through the injected provider and runs it on the
 * instance. All their items, passed and failed, are flattened into one result.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.Domain.Validation
{
    public class ValidationRunner : IValidationRunner
    {
        private readonly IServiceProvider _services;

        public ValidationRunner(IServiceProvider services) {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public ValidationResult Validate<T>(ValidationCollection<T> collection, T instance) {
            // Items keep GetValidations order: instance validations first, then resolved types.
            return new ValidationResult(collection.GetValidations(_services).SelectMany(validation => validation.Validate(instance).Items).ToList());
        }
    }
}
