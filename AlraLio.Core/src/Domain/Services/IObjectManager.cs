using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;

namespace AlraLio.Core.Domain.Services
{
    /// <summary>
    /// Services shared by managers of one entity type.
    /// </summary>
    public interface IManagerServices<TEntity, TBuilder>
        where TEntity : Entity, new()
        where TBuilder : Builder<TEntity>
    {
        IRepository<TEntity> Repository { get; }
        IFactory<TEntity, TBuilder> Factory { get; }
        IEventBus EventBus { get; }
    }

    /// <summary>
    /// Entity operations carried out through its builder.
    /// </summary>
    public interface IManager<TEntity, TBuilder>
        where TEntity : Entity, new()
        where TBuilder : Builder<TEntity>
    {
        IRepository<TEntity> Repository { get; }
        IFactory<TEntity, TBuilder> Factory { get; }

        /// <summary>
        /// Cria uma entidade através do builder informado.
        /// </summary>
        /// <param name="action">sera executado para inicializar o builder.</param>
        TEntity Create(Action<TBuilder> action);

        /// <summary>
        /// Busca uma entidade existente através do seu id e a modifica usando um builder.
        /// </summary>
        /// <param name="id">id da entidade.</param>
        /// <param name="action">sera executado para inicializar o builder.</param>
        Task<TEntity> EditAsync(long id, Action<TBuilder> action);

        /// <summary>
        /// Busca uma entidade existente através de um filtro e a modifica usando um builder.
        /// </summary>
        /// <param name="predicate">filtro para encontrar a entidade.</param>
        /// <param name="action">sera executado para inicializar o builder.</param>
        Task<TEntity> EditAsync(Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action);

        /// <summary>
        /// Busca uma entidade existente através de um filtro e a modifica usando um builder.
        /// Caso a entidade não exista ela será criada.
        /// </summary>
        /// <param name="predicate">filtro para encontrar a entidade.</param>
        /// <param name="action">sera executado para inicializar o builder.</param>
        Task<TEntity> EditOrCreateAsync(Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action);

        /// <summary>
        /// Cria uma entidade usando um builder caso nenhuma entidade atenda ao filtro.
        /// </summary>
        Task<TEntity> CreateIfNotExistsAsync(Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action);
    }

    /// <summary>
    /// Returns a builder so the copy is validated and published when built.
    /// </summary>
    public interface IObjectCloner
    {
        IBuilder Clone(object instance);
        IBuilder CloneTo(object source, object target);
    }
}
