/*
 * Declares the fluent contract for activity builders: a non-generic part that only sets the
 * version, and a generic part that adds clone, template and duplicate builders. The generic part
 * covers header linking, custom parameters and custom resource dependencies or providers. Every
 * member returns the builder so calls can be chained.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Templates.Contracts;

namespace AlraLio.Domain.Activities.Builders
{
    public interface IActivityBuilder : IBuilder
    {
        IActivityBuilder WithVersion(string version);
    }

    public interface IActivityBuilder<T> : IActivityBuilder, IBuilder<T>, ICloneBuilder<T>, ITemplateBuilder<T>, IDuplicatorBuilder<T> where T : Entities.Activity
    {
        /// <summary>
        /// Redeclared with `new` so chaining keeps the IActivityBuilder&lt;T&gt; type instead of
        /// the base builder type.
        /// </summary>
        new IActivityBuilder<T> WithDescription(string description);
        IActivityBuilder<T> WithHeader(Entities.ActivityHeader header);
        IActivityBuilder<T> WithHeaderId(long id);
        IActivityBuilder<T> WithNewHeader(System.Action<ActivityHeaderBuilder> action);
        IActivityBuilder<T> UpdateHeader(System.Action<ActivityHeaderBuilder> action);
        IActivityBuilder<T> CreateOrUpdateHeader(System.Action<ActivityHeaderBuilder> action);

        /// <summary>
        /// Hides the non-generic WithVersion so a version set in the middle of a chain still
        /// returns the generic builder.
        /// </summary>
        new IActivityBuilder<T> WithVersion(string version);
        IActivityBuilder<T> ClearCustomParameters();
        IActivityBuilder<T> AddCustomParameter(System.Action<ValueObjects.ActivityParameter> setter);

        IActivityBuilder<T> ClearCustomResources();
        IActivityBuilder<T> RemoveCustomResources(System.Func<Entities.ActivityResourceRelationship, bool> predicate);
        IActivityBuilder<T> AddCustomResourceDependency(System.Action<Entities.ActivityResourceDependency> setter);
        IActivityBuilder<T> AddCustomResourceProvider(System.Action<Entities.ActivityResourceProvider> setter);
        IActivityBuilder<T> AddCustomResourceProvider(string resourceName, string alias);
        /// <summary>
        /// The alias parameter is optional and defaults to null when omitted.
        /// </summary>
        IActivityBuilder<T> AddCustomResourceProviderIfNotExists(long activityResourceId, string alias = null);
    }
}
