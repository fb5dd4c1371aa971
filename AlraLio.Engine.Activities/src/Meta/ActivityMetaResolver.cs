/*
 * Singleton that builds and caches metadata for activity types by reading class attributes through
 * reflection. GetMeta gathers attributes from the type itself, from the IActivity interface and
 * from base types that implement IActivity, and merges them into one ActivityMeta stored under the
 * type, so later calls return the cached object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Engine.Activities.Meta
{
    public class ActivityMetaResolver : Singleton<ActivityMetaResolver>, IActivityMetaResolver
    {
        /// <summary>
        /// A concurrent dictionary. Concurrent first calls for a type may resolve it more than once.
        /// </summary>
        private readonly IDictionary<Type, IActivityMeta> _resolved = new ConcurrentDictionary<Type, IActivityMeta>();

        public IActivityMeta GetMeta(Type activityType)
        {
            // Non-activity types are rejected before anything is cached.
            if (!typeof(IActivity).IsAssignableFrom(activityType))
                throw new InvalidOperationException($"{activityType.Name} não é uma atividade");
            if (!_resolved.ContainsKey(activityType))            
            {
                // Union drops duplicates, so each type is scanned once; base types come first, so
                // their parameters precede the type's own in the merged lists.
                var bases = activityType.GetAllBaseTypes()
                    .Where(x => x.GetInterfaces().Any(i => i == typeof(IActivity)))
                    .Union(new[] { activityType, typeof(IActivity) })
                    .ToList();

                var parameters = new List<IActivityParameter>();
                var resourceDependency = new List<IActivityResourceDependency>();
                var resourceProvider = new List<IActivityResourceProvider>();
                foreach (var aType in bases)
                {
                    // Passing false reads only attributes declared directly on each type, so
                    // inherited attributes are not counted twice while the base types are scanned
                    // in turn.
                    var attributes = aType.GetCustomAttributes(false);
                    parameters.AddRange(attributes.OfType<IActivityParameter>());
                    resourceDependency.AddRange(attributes.OfType<IActivityResourceDependency>());
                    resourceProvider.AddRange(attributes.OfType<IActivityResourceProvider>());
                }

                // Type and Name fall back to the type's short name when ActivityTypeAttribute is
                // absent; IsFixedActivity is true when FixedActivityAttribute is present.
                _resolved[activityType] = new ActivityMeta
                {
                    Parameters = parameters,
                    ResourceDependency = resourceDependency,
                    ResourceProvider = resourceProvider,
                    Type = activityType.GetCustomAttribute<ActivityTypeAttribute>()?.Name ?? activityType.Name,
                    Name = activityType.GetCustomAttribute<ActivityTypeAttribute>()?.Label ?? activityType.Name,
                    IsFixedActivity = activityType.GetCustomAttributes<FixedActivityAttribute>().Any()
                };
            }           
            return _resolved[activityType];
        }
    }
}
