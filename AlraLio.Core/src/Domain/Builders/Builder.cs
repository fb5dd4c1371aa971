/*
 * Base for builders that fill in a new T and then validate it. Build first publishes
 * ObjectBuilding, then runs each queued Sets step and merges the ValidationResults they return.
 * Unless validations are skipped, it then runs the Validations collection through the validation
 * runner and throws if the merged result is not valid. Finally it publishes ObjectBuilt and
 * returns the same instance.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Validation;

namespace AlraLio.Core.Domain.Builders
{
    // T => Entidade que irá ser construida
    public abstract class Builder<T> : IBuilder<T>
        where T : new()
    {
        protected readonly IBuilderServices al;
        protected T Instance { get; set; }
        protected virtual ValidationCollection<T> Validations { get; } = new ValidationCollection<T>();
        /// <summary>
        /// Each entry is a deferred assignment run at Build time; the result it returns joins the
        /// validation outcome.
        /// </summary>
        protected ICollection<Func<ValidationResult>> Sets { get; } = new List<Func<ValidationResult>>();

        protected Builder(IBuilderServices services)
        {
            this.al = services ?? throw new ArgumentNullException(nameof(services));
            // Every builder starts with a fresh T, so Instance is set before any Set or Build.
            WithInstance(new T());
        }

        public virtual T Build() => 
            Build(skipValidations: false);

        object IBuilder.Build() => Build();

        public virtual T Build(bool skipValidations)
        {
            // Irá notificar os observers que a entidade está sendo construida
            al.EventBus.Publish(new ObjectBuilding<T> 
            {
                Builder = this,
                Object = Instance
            });

            ValidationResult sumOfExceptions = new ValidationResult();
            // The Sets steps run even when skipValidations is true, but their errors are then
            // discarded.
            Sets.IfNotNullOrEmptyForEach(set => 
            {
                ValidationResult exceptions = set();
                sumOfExceptions = sumOfExceptions.Combine(exceptions);
            });

            if (!skipValidations)
            {
                ValidationResult result = al.ValidationRunner.Validate(Validations, Instance);
                sumOfExceptions = sumOfExceptions.Combine(result);

                // A null combined result also counts as failure, because the check requires
                // IsValid to be exactly true.
                if (sumOfExceptions?.IsValid != true)
                    throw new BuildValidationException(sumOfExceptions, $"Construção do {Instance.GetType().Name} falhou devido à validações. {sumOfExceptions.ErrorsMessage}");
            }

            // Irá notificar os observers que a entidade foi construida
            al.EventBus.Publish(new ObjectBuilt<T> 
            {
                Object = Instance
            });

            return Instance;
        }

        object IBuilder.Build(bool skipValidations) =>
            Build(skipValidations);

        public virtual IBuilder<T> WithInstance(T instance)
        {
            Instance = instance;
            return this;
        }
    }
}
