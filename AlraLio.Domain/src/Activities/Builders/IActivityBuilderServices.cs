/*
 * Extends the entity builder services for Activity types with the activity header manager and the
 * template factory that activity builders use.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Activities.Builders
{
    public interface IActivityBuilderServices<T> : IEntityBuilderServices<T> where T : Activity
    {
        IManager<ActivityHeader, ActivityHeaderBuilder> ActivityHeaderManager { get; }
        IFactory<Template, TemplateBuilder> TemplateFactory { get; }
    }
}
