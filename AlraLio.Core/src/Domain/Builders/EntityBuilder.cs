/*
 * Builder for entities that gives each new instance an Id from the identity generator, and allows
 * replacing that Id only until the repository tracks the entity.
 */
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Core.Domain.Builders
{
    /// <summary>
    ///  T é uma <see cref="IEntity"/> que será criado.
    /// </summary>
    public abstract class EntityBuilder<T> : Builder<T>
        where T : Entity, new()
    {
        protected IEntityBuilderServices<T> _services;

        protected EntityBuilder(IEntityBuilderServices<T> services)
            : base(services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
            // Runs after the base constructor has created Instance, so the generated Id is on the
            // object from the start.
            Instance.Id = _services.IdentityGen.Next();
        }

        public virtual EntityBuilder<T> SetId(long id)
        {
            // Once the repository entry reports the entity attached, its Id can no longer change.
            if (_services.Repository.Entry(Instance).IsAttached())
                throw new InvalidOperationException("Não é possivel alterar o id de uma entidade já existente");

            Instance.Id = id;
            return this;
        }
    }
}
