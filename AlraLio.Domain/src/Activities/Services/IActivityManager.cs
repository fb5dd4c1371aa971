using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.ValueObjects;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
	/// Serves as a base contract that all activity managers inherit from. Enables us to specify specific methods for specific activity types.
	/// </summary>
	/// <typeparam name="TActivity">The type of the activity.</typeparam>
	/// <typeparam name="TBuilder">The type of the builder.</typeparam>
    public interface IActivityManager<TActivity, TBuilder> : IManager<TActivity, TBuilder>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
    {
        /// <summary>
        /// Creates an activity and its template together as one pair.
        /// </summary>
        TemplateDataPair<TActivity> CreateTemplate(Action<TBuilder> activityAction, Action<AlraLio.Domain.Templates.Builders.TemplateBuilder> templateAction);
        /// <summary>
        /// The template to update is chosen by the predicate; both actions apply to the pair that
        /// is found.
        /// </summary>
        Task<TemplateDataPair<TActivity>> UpdateTemplateAsync(
           Expression<Func<Template, bool>> predicate,
           Action<TBuilder> activityAction,
           Action<AlraLio.Domain.Templates.Builders.TemplateBuilder> templateAction);
    }
}
