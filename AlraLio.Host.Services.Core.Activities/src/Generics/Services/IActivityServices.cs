/*
 * Groups what an activity handler depends on: access checks for user groups, activities and
 * templates, plus a manager typed to the activity and its builder. A handler can therefore take
 * all of them as one constructor argument.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Host.Services.Core.Activities.Generics.Services
{
    public interface IActivityServices<TActivity, TBuilder>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
    {
        IUserGroupAccessControl UserGroupAccessControl { get; }
        IActivityAccessControl ActivityAccessControl { get; }
        IEntityAccessControl<Template> TemplateAccessControl { get; }
        IActivityManager<TActivity, TBuilder> Manager { get; }
    }
}
