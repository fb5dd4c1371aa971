/*
 * Builds an ActivityMeta whose type, name and fixed-activity flag come straight from the resolver.
 * Parameters, resource dependencies, resource providers and the serialized form are deferred as
 * lambdas inside LazyActivityMeta. Each deferred part merges what the resolver declares for the
 * activity's runtime type with what the activity instance carries itself. Declared resources are
 * matched by name to ActivityResource rows with no ActivityHeaderId and wrapped as virtual
 * entries. Custom resources are loaded onto the activity through the repository before being
 * merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Services
{
    class ActivityMetaReader : IActivityMetaReader
    {
        private readonly IActivityMetaResolver _resolver;
        private readonly IRepository<Activity> _activities;
        private readonly IRepository<ActivityResource> _resources;
        private readonly IActivitySerializer _serializer;

        public ActivityMetaReader(IActivityMetaResolver resolver
            , IRepository<Activity> activities, IRepository<ActivityResource> resources, IActivitySerializer serializer)
        {
            _resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _resources = resources ?? throw new ArgumentNullException(nameof(resources));
            _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
        }

        public ActivityMeta GetMeta(Activity activity)
        {
            var meta = _resolver.GetMeta(activity.GetType());
            // The lambdas capture activity, so the deferred parts read its state when they run,
            // not when GetMeta is called.
            return new LazyActivityMeta(
                              meta.Type, meta.Name, meta.IsFixedActivity
                            , () => GetParameters(activity)
                            , () => GetResourceDependency(activity)
                            , () => GetResourceProvider(activity)
                            , () => _serializer.Serialize(activity));
        }

        private IEnumerable<ActivityParameter> GetParameters(Activity activity)
        {
            IEnumerable<ActivityParameter> standardParameters = _resolver.GetMeta(activity.GetType()).Parameters.Select(x => new ActivityParameter()
            {
                DefaultValue = x.DefaultValue,
                Label = x.Label,
                Name = x.Name,
                Required = x.Required,
                Type = x.Type,
            });

            // A null CustomParameters is treated as empty so Union always has a sequence to merge.
            ICollection<ActivityParameter> customParameters = activity.CustomParameters ?? Array.Empty<ActivityParameter>();

            // Union keeps the standard parameters first and drops any custom one equal to an
            // earlier entry under the type's default equality.
            return standardParameters.Union(customParameters);
        }

        private IEnumerable<ActivityResourceDependency> GetResourceDependency(Activity activity)
        {
            var meta = _resolver.GetMeta(activity.GetType());

            List<ActivityResourceDependency> fromMetadata = new List<ActivityResourceDependency>();
            foreach (var r in meta.ResourceDependency)
            {
                // Only resources with no ActivityHeaderId are considered; if none has the declared
                // name, null is passed to NewVirtual.
                ActivityResource virtualRes = _resources.FirstOrDefault(x => x.Name == r.Name && x.ActivityHeaderId == null);
                fromMetadata.Add(ActivityResourceDependency.NewVirtual(virtualRes, r.Required));
            }

            // Must run before CustomResources is read below; the dependency and provider readers
            // each call it, since either may run without the other.
            _activities.LoadCustomResources(activity);

            return fromMetadata.Union(activity.CustomResources?.OfType<ActivityResourceDependency>() ?? Array.Empty<ActivityResourceDependency>());
        }

        private IEnumerable<ActivityResourceProvider> GetResourceProvider(Activity activity)
        {
            var meta = _resolver.GetMeta(activity.GetType());

            List<ActivityResourceProvider> fromMetadata = new List<ActivityResourceProvider>();
            foreach (var r in meta.ResourceProvider)
            {
                ActivityResource virtualRes = _resources.FirstOrDefault(x => x.Name == r.Name && x.ActivityHeaderId == null);
                fromMetadata.Add(ActivityResourceProvider.NewVirtual(virtualRes, r.Alias));
            }

            _activities.LoadCustomResources(activity);
            return fromMetadata.Union(activity.CustomResources?.OfType<ActivityResourceProvider>() ?? Array.Empty<ActivityResourceProvider>());
        }
    }
}
