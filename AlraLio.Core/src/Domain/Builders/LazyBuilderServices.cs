/*
 * Supplies builder services through Lazy wrappers, so each service is resolved only the first time
 * its property is read and is then reused for that services object. The entity variant adds a
 * lazily resolved repository. Creating a services object therefore resolves none of the runner,
 * generator, bus or repository up front.
 */
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Events;

namespace AlraLio.Core.Domain.Builders
{
    public class LazyBuilderServices : IBuilderServices
    {
        protected readonly Lazy<IValidationRunner> _validationRunner;
        protected readonly Lazy<IIdentityGen> _identityGen;
        protected readonly Lazy<IEventBus> _eventBus;

        public LazyBuilderServices(
            Lazy<IValidationRunner> validationRunner,
            Lazy<IIdentityGen> identityGen, 
            Lazy<IEventBus> eventBus)
        {
            // These three are stored without null checks, so a null wrapper surfaces only when its
            // property is read.
            _validationRunner = validationRunner;
            _identityGen = identityGen;
            _eventBus = eventBus;
        }

        public IValidationRunner ValidationRunner => _validationRunner.Value;
        public IIdentityGen IdentityGen => _identityGen.Value;
        public IEventBus EventBus => _eventBus.Value;
    }


    public class LazyEntityBuilderServices<T> : LazyBuilderServices, IEntityBuilderServices<T>
         where T : Entity
    {
        protected readonly Lazy<IRepository<T>> _repository;

        public LazyEntityBuilderServices(
            Lazy<IValidationRunner> validationRunner,
            Lazy<IIdentityGen> identityGen,
            Lazy<IEventBus> eventBus,
            Lazy<IRepository<T>> repository)
            : base(validationRunner, identityGen, eventBus)
        {
            // Of the four wrappers, only the repository is checked for null at construction.
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        public IRepository<T> Repository => _repository.Value;
    }
}
