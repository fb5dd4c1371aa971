/*
 * Provides activity builder services whose dependencies arrive as Lazy wrappers. The base class
 * takes the validation runner, identity generator, event bus and repository, while this class
 * holds the header manager and template factory. Nothing is resolved until a property is first
 * read.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Activities.Builders
{
    public class LazyActivityBuilderServices<T> : LazyEntityBuilderServices<T>, IActivityBuilderServices<T> where T : Activity
    {
        /// <summary>
        /// Holds the wrappers unevaluated so constructing the services does not create the header
        /// manager.
        /// </summary>
        private readonly Lazy<IManager<ActivityHeader, ActivityHeaderBuilder>> _activityHeaderManager;
        private readonly Lazy<IFactory<Template, TemplateBuilder>> _templateFactory;

        public LazyActivityBuilderServices(
            Lazy<IValidationRunner> validationRunner,
            Lazy<IIdentityGen> identityGen,
            Lazy<IEventBus> eventBus,
            Lazy<IRepository<T>> repository,
            Lazy<IManager<ActivityHeader, ActivityHeaderBuilder>> activityHeaderManager,
            Lazy<IFactory<Template, TemplateBuilder>> templateFactory) : base(validationRunner, identityGen, eventBus, repository)
        {
            // Checks only that the Lazy wrappers exist. The values inside them are not created or
            // checked here.
            _activityHeaderManager = activityHeaderManager ?? throw new ArgumentNullException(nameof(activityHeaderManager));
            _templateFactory = templateFactory ?? throw new ArgumentNullException(nameof(templateFactory));
        }

        /// <summary>
        /// Reading Value creates the wrapped instance on first access, so a failure to build it
        /// surfaces at this read rather than in the constructor.
        /// </summary>
        public IManager<ActivityHeader, ActivityHeaderBuilder> ActivityHeaderManager => _activityHeaderManager.Value;
        public IFactory<Template, TemplateBuilder> TemplateFactory => _templateFactory.Value;
    }
}
