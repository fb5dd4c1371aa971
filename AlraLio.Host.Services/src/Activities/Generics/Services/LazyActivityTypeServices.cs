/*
 * Supplies activity type resolvers with a repository, an activity meta reader and an
 * ActivityHeader loader, each wrapped in Lazy. None is created until its property is first read,
 * and later reads return the cached instance.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.Services
{
    internal class LazyActivityTypeServices<T> : IActivityTypeServices<T>
        where T : Activity
    {
        private readonly Lazy<IRepository<T>> _repository;
        private readonly Lazy<IActivityMetaReader> _metaReader;
        /// <summary>
        /// Headers are loaded through a general entity loader here, unlike ActivityLoader, which
        /// batches headers per activity.
        /// </summary>
        private readonly Lazy<IEntityLoader<ActivityHeader>> _headerLoader;

        public LazyActivityTypeServices(Lazy<IRepository<T>> repository,
                                        Lazy<IActivityMetaReader> metaReader,
                                        Lazy<IEntityLoader<ActivityHeader>> headerLoader)
        {
            // Only the wrappers are checked for null; the services they produce are checked only
            // on first access.
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _metaReader = metaReader ?? throw new ArgumentNullException(nameof(metaReader));
            _headerLoader = headerLoader ?? throw new ArgumentNullException(nameof(headerLoader));
        }

        public IRepository<T> Repository => _repository.Value;

        public IActivityMetaReader MetaReader => _metaReader.Value;

        public IEntityLoader<ActivityHeader> HeaderLoader => _headerLoader.Value;
    }
}
