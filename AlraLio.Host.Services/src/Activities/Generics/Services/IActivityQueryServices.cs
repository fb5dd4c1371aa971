using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Services;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.Services
{
    /// <summary>
    /// Services a query on one activity type needs: user context, access checks, repository, loader
    /// and templates.
    /// </summary>
    public interface IActivityQueryServices<T>
        where T : Activity
    {
        IUserContext UserContext { get; }

        /// <summary>
        /// Access checks applied to activities returned by this query.
        /// </summary>
        IActivityAccessControl AcessControl { get; }

        IRepository<T> Repository { get; }

        IEntityLoader<T> Loader { get; }

        ITemplateManager Templates { get; }

        /// <summary>
        /// Quando em modo de desenvolvimento de scripts, utilizar
        /// <see cref="IEntityAccessControl{Template, TemplateUserGroupPermissions}"/> para executar verificações de
        /// autorização baseado nas permissões do usuário no template informado.
        /// </summary>
        IEntityAccessControl<Template, TemplateUserGroupPermissions> TemplateAccessControl { get; }
    }
}
