/*
 * Manager services for activity types that add the template manager on top of the generic entity
 * manager services.
 */
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Templates.Services;

namespace AlraLio.Domain.Activities.Services
{
    public interface IActivityManagerServices<TActivity, TBuilder> : IManagerServices<TActivity, TBuilder>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
    {
        ITemplateManager Templates { get; }
    }
}
