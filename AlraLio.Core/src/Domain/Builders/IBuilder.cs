/*
 * Contracts for builders: an untyped Build for callers that know only the object type, a typed
 * variant, and the services a builder needs, with entity builders also getting the entity's
 * repository.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Events;

namespace AlraLio.Core.Domain.Builders
{
    public interface IBuilder
    {
        object Build();
        object Build(bool skipValidations);
    }

    public interface IBuilderServices
    {
        IValidationRunner ValidationRunner { get; }
        IIdentityGen IdentityGen { get; }
        IEventBus EventBus { get; }
    }

    public interface IBuilder<T> : IBuilder
    {
        /// <summary>
        /// new hides the object-returning members, so typed callers get T.
        /// </summary>
        new T Build();
        new T Build(bool skipValidations);
        IBuilder<T> WithInstance(T instance);
    }

    public interface IEntityBuilderServices<T> : IBuilderServices
        where T : Entity
    {
        IRepository<T> Repository { get; }
    }
}
