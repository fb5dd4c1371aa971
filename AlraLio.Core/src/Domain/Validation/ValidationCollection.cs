/*
 * Holds the validations to run for a T, given either as types resolved later or as ready
 * instances. Types are checked against IValidation<T> when added and again when GetValidations
 * runs, since the Types property has a public setter. GetValidations returns the stored instances
 * first, then one resolved validation per type, in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.Domain.Validation
{
    /// <summary>
    /// Validations given as types, resolved later, or as ready instances.
    /// </summary>
    public class ValidationCollection<T>
    {
        public ICollection<Type> Types { get; set; } = new List<Type>();

        public ICollection<IValidation<T>> Instances { get; set; } = new List<IValidation<T>>();

        /// <summary>
        /// Returns this so AddType calls can be chained.
        /// </summary>
        public ValidationCollection<T> AddType<TValidation>() {
            AddType(typeof(TValidation));
            return this;
        }

        public void AddType(Type t) {
            CheckTypeImplementations(new[] { t });
            Types.Add(t);
        }

        public void AddInstance(IValidation<T> instance) {
            if (instance == null) {
                throw new ArgumentNullException(nameof(instance));
            }

            Instances.Add(instance);
        }

        public ICollection<IValidation<T>> GetValidations(IServiceProvider services) {
            CheckTypeImplementations(Types);
            // ToList copies the instances, so resolved validations are added to the returned list,
            // not to Instances.
            var validations = Instances.ToList();

            if (!Types.IsNullOrEmpty()) {
                foreach (var t in Types) {
                    // GetServiceOrCreateInstance uses a registered service for t if there is one;
                    // otherwise it constructs t and fills its constructor arguments from services.
                    var validation = ActivatorUtilities.GetServiceOrCreateInstance(services, t) as IValidation<T>;
                    if (validation == null) {
                        throw new InvalidOperationException("Could not found in ServiceProvider required validation " + t.FullName);
                    }

                    validations.Add(validation);
                }
            }

            return validations;
        }

        private static void CheckTypeImplementations(ICollection<Type> types) {
            foreach (var t in types) {
                if (!typeof(IValidation<T>).IsAssignableFrom(t)) {
                    throw new InvalidOperationException(t.FullName + " doesn't implements IValidation<" + typeof(T).FullName + ">");
                }
            }
        }
    }
}
