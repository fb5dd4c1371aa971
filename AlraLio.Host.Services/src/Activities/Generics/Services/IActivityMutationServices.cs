using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Host.Services.Activities.Generics.Services
{
    /// <summary>
    /// Services a mutation on a given activity type needs: access control, template checks and the
    /// manager.
    /// </summary>
    public interface IActivityMutationServices<TActivity, TBuilder>
    where TActivity : Activity, new()
    where TBuilder : ActivityBuilder<TActivity>
    {
        /// <summary>
        /// Permission checks on user groups for the current operation.
        /// </summary>
        IUserGroupAccessControl UserGroupAccessControl { get; }

        IActivityAccessControl ActivityAccessControl { get; }

        /// <summary>
        /// Quando em modo de desenvolvimento de scripts, utilizar
        /// <see cref="IEntityAccessControl{Template, TemplateUserGroupPermissions}"/>
        /// para executar verificações de auorização baseadas
        /// nas permissões do usuário no template informado.
        /// </summary>
        IEntityAccessControl<Template> TemplateAccessControl { get; }

        IActivityManager<TActivity, TBuilder> Manager { get; }
    }
}
