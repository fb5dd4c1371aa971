/*
 * Per-type resolver of parameter declarations and defaults for T. Declarations are computed once,
 * on first use: activity types take them from ActivityMetaResolver metadata, so base-type
 * attributes count, and other types from T's own attributes. Defaults are one ParameterValue per
 * non-required declaration carrying its DefaultValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Engine.Activities.Parameters
{
    public class ParametersResolver<T> : Singleton<ParametersResolver<T>>, IParametersResolver<T>, IParametersResolver
    {
        private readonly IActivityMetaResolver _signatureResolver;
        private readonly Lazy<IEnumerable<IActivityParameter>> _definitions;

        public ParametersResolver(IActivityMetaResolver signatureResolver)
        {
            _signatureResolver = signatureResolver ?? throw new ArgumentNullException(nameof(signatureResolver));

            // Lazy defers the reflection until first use and, in its default mode, runs the
            // factory once even under concurrent access.
            _definitions = new Lazy<IEnumerable<IActivityParameter>>(() =>
            {
                if (typeof(IActivity).IsAssignableFrom(typeof(T)))
                     return _signatureResolver.GetMeta(typeof(T)).Parameters;
                else
                    return typeof(T).GetCustomAttributes().OfType<IActivityParameter>().ToList();                
            });
        }

        /// <summary>
        /// Uses the shared ActivityMetaResolver singleton; the default container in
        /// ParametersResolver registers no IActivityMetaResolver, so it can build this type only
        /// through this constructor.
        /// </summary>
        public ParametersResolver() : this(Singleton<ActivityMetaResolver>.Instance)
        {
        }

        public IEnumerable<ParameterValue> GetDefaults()
        {
            var values = new List<ParameterValue>();
            // Required parameters get no default entry, so ParameterCollection.Get<T>(name) throws
            // for a required one that was never set.
            foreach (var parameter in _definitions.Value.Where(x => !x.Required).ToList())            
                values.Add(new ParameterValue(parameter.Name, parameter.DefaultValue));            
            return values;
        }

        public IEnumerable<IActivityParameter> GetDefinitions()
        {
            return _definitions.Value;
        }

        public IEnumerable<IActivityParameter> GetDefinitions(Type activityType)
        {
            // Only T itself is accepted, so a subtype throws; callers must pick the resolver by
            // the exact runtime type, as ParametersResolver does with MakeGenericType.
            if (activityType != typeof(T))
                throw new InvalidOperationException("Resolver não pode resolver para o tipo requisitado");
            return GetDefinitions();
        }

        public IEnumerable<ParameterValue> GetDefaults(Type activityType)
        {
            if (activityType != typeof(T))
                throw new InvalidOperationException("Resolver não pode resolver para o tipo requisitado");
            return GetDefaults();
        }
        
    }
}
