/*
 * Supplies a manager's repository, factory and event bus. Each is resolved from the service
 * provider on first access and cached in a field, so later reads return the same object. Nothing
 * is resolved in the constructor, so an unused service is never created. A missing registration
 * surfaces only when that property is first read, as a GetRequiredService exception.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;

namespace AlraLio.Core.Domain.Services
{
    public class LazyManagerServices<TEntity, TBuilder> : IManagerServices<TEntity, TBuilder>
        where TEntity : Entity, new()
        where TBuilder : Builder<TEntity>
    {
        private readonly IServiceProvider _services;

        private IRepository<TEntity> _repository;

        private IFactory<TEntity, TBuilder> _factory;

        private IEventBus _eventBus;

        public LazyManagerServices(IServiceProvider services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public IRepository<TEntity> Repository => _repository ?? (_repository = _services.GetRequiredService<IRepository<TEntity>>());

        public IFactory<TEntity, TBuilder> Factory => _factory ?? (_factory = _services.GetRequiredService<IFactory<TEntity, TBuilder>>());

        public IEventBus EventBus => _eventBus ?? (_eventBus = _services.GetRequiredService<IEventBus>());
    }
}
