/*
 * Produces an activity builder pre-filled with a copy of an existing activity, either into a fresh
 * instance carrying a given version or into an existing target activity. The builder set is chosen
 * from the source's runtime type, and the builder itself is resolved from the service provider by
 * the set's BuilderType.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    public class ActivityCloner : ObjectCloner, IActivityCloner
    {
        public ActivityCloner(IServiceProvider services, IBuilderDiscovery builderDiscovery, IBuilderSetFactory builderSetFactory)
            : base(services, builderDiscovery, builderSetFactory)
        {
        }

        public IActivityBuilder Clone(Activity activity, string version)
        {
            CloneableBuilderSet builderSet = _builderSetFactory.GetCloneableBuilderSet(activity.GetType());
            IActivityBuilder builder = GetBuilder(builderSet).WithVersion(version);

            builderSet.Clone(builder, activity);
            return builder;
        }

        public IActivityBuilder CloneTo(Activity source, Activity target)
        {
            CloneableBuilderSet builderSet = _builderSetFactory.GetCloneableBuilderSet(source.GetType());
            IActivityBuilder builder = GetBuilder(builderSet);

            // Binding the target before Clone makes the copied values land in target rather than
            // in the builder's own new instance.
            builderSet.WithInstance(builder, target);
            builderSet.Clone(builder, source);

            return builder;
        }

        private IActivityBuilder GetBuilder(BuilderSet builderSet)
        {
            // The as cast gives null when the registered service does not implement
            // IActivityBuilder.
            return _services.GetRequiredService(builderSet.BuilderType) as IActivityBuilder;
        }
    }
}
