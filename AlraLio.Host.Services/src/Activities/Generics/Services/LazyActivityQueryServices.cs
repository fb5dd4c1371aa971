/*
 * Groups the services an activity query needs (user context, activity access control, repository,
 * entity loader, template manager and template access control) behind Lazy wrappers. Nothing is
 * resolved when the group is built; each property creates its service on first read and then
 * returns the same cached instance. A resolver therefore pays only for the services it uses, and a
 * resolution failure shows up where a property is first read.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Services;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.Services
{
    internal class LazyActivityQueryServices<T> : IActivityQueryServices<T>
        where T : Activity
    {
        /// <summary>
        /// All six wrappers are readonly, so the set of services is fixed for the lifetime of this
        /// object.
        /// </summary>
        private readonly Lazy<IUserContext> _userContext;
        private readonly Lazy<IActivityAccessControl> _accessControl;
        private readonly Lazy<IRepository<T>> _repository;
        private readonly Lazy<IEntityLoader<T>> _loader;
        private readonly Lazy<ITemplateManager> _templates;
        private readonly Lazy<IEntityAccessControl<Domain.Templates.Entities.Template, Domain.Templates.Entities.TemplateUserGroupPermissions>> _templateAccessControl;

        public LazyActivityQueryServices(
            Lazy<IUserContext> userContext,
            Lazy<IActivityAccessControl> accessControl,
            Lazy<IRepository<T>> repository,
            Lazy<IEntityLoader<T>> loader,
            Lazy<ITemplateManager> templates,
            Lazy<IEntityAccessControl<Domain.Templates.Entities.Template, Domain.Templates.Entities.TemplateUserGroupPermissions>> templateAccessControl)
        {
            // The constructor rejects a missing Lazy wrapper but cannot check the service that the
            // wrapper will later produce.
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _loader = loader ?? throw new ArgumentNullException(nameof(loader));
            _templates = templates ?? throw new ArgumentNullException(nameof(templates));
            _templateAccessControl = templateAccessControl ?? throw new ArgumentNullException(nameof(templateAccessControl));
        }

        public IUserContext UserContext => _userContext.Value;

        /// <summary>
        /// The property exposes the same activity access control that the mutation services expose
        /// under ActivityAccessControl, but here it is named AcessControl, and callers must use
        /// that name.
        /// </summary>
        public IActivityAccessControl AcessControl => _accessControl.Value;

        public IRepository<T> Repository => _repository.Value;

        /// <summary>
        /// The loader is typed to T, so it loads the same activity subtype that the repository
        /// stores.
        /// </summary>
        public IEntityLoader<T> Loader => _loader.Value;

        public ITemplateManager Templates => _templates.Value;

        /// <summary>
        /// This uses the two-parameter access control form that also carries
        /// TemplateUserGroupPermissions, which differs from the mutation services.
        /// </summary>
        public IEntityAccessControl<Domain.Templates.Entities.Template, Domain.Templates.Entities.TemplateUserGroupPermissions> TemplateAccessControl => _templateAccessControl.Value;
    }
}
