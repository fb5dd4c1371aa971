/*
 * Extends the generic Manager for one activity type and its builder with template creation and
 * template update, both handed on to the Templates member of IActivityManagerServices.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Services;
using AlraLio.Domain.Templates.ValueObjects;

namespace AlraLio.Domain.Activities.Services
{
    class ActivityManager<TActivity, TBuilder> : Manager<TActivity, TBuilder>, IActivityManager<TActivity, TBuilder>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
    {
        /// <summary>
        /// Kept as the activity-specific services interface so the Templates member is reachable
        /// here.
        /// </summary>
        private readonly IActivityManagerServices<TActivity, TBuilder> _services;
        public ActivityManager(IActivityManagerServices<TActivity, TBuilder> services)
            : base(services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public TemplateDataPair<TActivity> CreateTemplate(Action<TBuilder> activityAction, Action<TemplateBuilder> templateAction)
        {
            // The Templates service takes the template action before the activity action, so the
            // two actions are passed in the reverse of this method's parameter order; the same
            // holds in UpdateTemplateAsync.
            return _services.Templates.CreateTemplate<TActivity, TBuilder>(templateAction, activityAction);
        }

        public Task<TemplateDataPair<TActivity>> UpdateTemplateAsync(Expression<Func<Template, bool>> predicate, Action<TBuilder> activityAction, Action<TemplateBuilder> templateAction)
        {
            return _services.Templates.UpdateTemplateAsync<TActivity, TBuilder>(predicate, templateAction, activityAction);
        }
    }
}
