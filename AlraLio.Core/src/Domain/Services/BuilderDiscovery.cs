/*
 * Builds, once per process, a map from each object type to the non-generic class that derives from
 * Builder<that type>, scanning loaded assemblies whose full name starts with "AlraLio". The map is
 * held in a static Lazy, so the scan runs on the first GetMap or GetBuilderType call and every
 * instance shares the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Core.Domain.Services
{
    /// <summary>
    /// Maps each object type to the non-generic builder deriving from Builder&lt;that type&gt;,
    /// across loaded AlraLio assemblies.
    /// </summary>
    public class BuilderDiscovery : IBuilderDiscovery
    {
        /// <summary>
        /// The key is the generic argument of the first Builder&lt;&gt; found among a type's base
        /// types. If two builders target the same object type, ToDictionary throws on that first
        /// access.
        /// </summary>
        private static readonly Lazy<IDictionary<Type, Type>> _builderMap = new Lazy<IDictionary<Type, Type>>(() => {
            return AppDomain.CurrentDomain.GetAssemblies()
                    .Where(x => x.FullName.StartsWith("AlraLio"))
                    .SelectMany(x => x.GetTypes())
                    .Where(x => !x.IsGenericType)
                    .Where(x => x.GetAllBaseTypes().Any(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(Builder<>)))
                    .ToDictionary(
                        x => x.GetAllBaseTypes().First(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(Builder<>)).GetGenericArguments()[0],
                        x => x
                    );
        });

        public IDictionary<Type, Type> GetMap() {
            return _builderMap.Value;
        }

        /// <summary>
        /// Returns null rather than throwing when no builder exists. BuilderSetFactory relies on
        /// that null.
        /// </summary>
        public Type GetBuilderType(Type objectType) {
            if (_builderMap.Value.ContainsKey(objectType)) {
                return _builderMap.Value[objectType];
            }

            return null;
        }
    }
}
