/*
 * Creates a builder holding a duplicate of an activity, using the duplicable builder set for the
 * activity's runtime type and a builder resolved from the service provider.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    public class ActivityDuplicator : IActivityDuplicator
    {
        private readonly IServiceProvider _services;
        private readonly IBuilderSetFactory _builderSetFactory;

        public ActivityDuplicator(IServiceProvider services, IBuilderSetFactory builderSetFactory)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
            _builderSetFactory = builderSetFactory ?? throw new ArgumentNullException(nameof(builderSetFactory));
        }

        public IBuilder Duplicate(Activity toDuplicate)
        {
            // Fixed activities are rejected with a ValidationException before any builder set is
            // looked up.
            if (toDuplicate is FixedActivity)
            {
                throw new ValidationException("Não é possível duplicar atividades fixas.");
            }
            DuplicableBuilderSet builderSet = _builderSetFactory.GetDuplicableBuilderSet(toDuplicate.GetType());
            // The as cast gives null when the registered builder type does not implement
            // IActivityBuilder, and that null is what Duplicate receives.
            var builder = _services.GetRequiredService(builderSet.BuilderType) as IActivityBuilder;
            builderSet.Duplicate(builder, toDuplicate);

            return builder;
        }
    }
}
