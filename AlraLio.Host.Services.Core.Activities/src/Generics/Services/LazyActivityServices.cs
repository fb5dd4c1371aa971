/*
 * Exposes the activity manager and the user group, activity and template access controls behind
 * Lazy wrappers. Each service is created only the first time its property is read, and every later
 * read returns that same instance.
 */
using System;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Host.Services.Core.Activities.Generics.Services;

/// <summary>
/// Lets consumers such as ActivityHandler depend on the full service set while paying only for the
/// services actually used.
/// </summary>
internal class LazyActivityServices<TActivity, TBuilder> : IActivityServices<TActivity, TBuilder>
    where TActivity : Activity, new()
    where TBuilder : ActivityBuilder<TActivity>
{
    /// <summary>
    /// The Lazy wrappers are fixed at construction; only their Value is deferred.
    /// </summary>
    private readonly Lazy<IUserGroupAccessControl> _userGroupAccessControl;
    private readonly Lazy<IActivityAccessControl> _activityAccessControl;
    private readonly Lazy<IActivityManager<TActivity, TBuilder>> _manager;
    private readonly Lazy<IEntityAccessControl<Template>> _templateAccessControl;

    public LazyActivityServices(
        Lazy<IUserGroupAccessControl> userGroupAccessControl,
        Lazy<IActivityAccessControl> activityAccessControl,
        Lazy<IActivityManager<TActivity, TBuilder>> manager,
        Lazy<IEntityAccessControl<Template>> templateAccessControl)
    {
        // A null wrapper is rejected at once, though the wrapped service itself is not built or
        // checked until first use.
        _userGroupAccessControl = userGroupAccessControl ?? throw new ArgumentNullException(nameof(userGroupAccessControl));
        _activityAccessControl = activityAccessControl ?? throw new ArgumentNullException(nameof(activityAccessControl));
        _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        _templateAccessControl = templateAccessControl ?? throw new ArgumentNullException(nameof(templateAccessControl));
    }

    /// <summary>
    /// Reading Value constructs the service on first access, so any failure in building it surfaces
    /// here rather than in the constructor.
    /// </summary>
    public IUserGroupAccessControl UserGroupAccessControl => _userGroupAccessControl.Value;
    public IActivityAccessControl ActivityAccessControl => _activityAccessControl.Value;
    public IActivityManager<TActivity, TBuilder> Manager => _manager.Value;
    public IEntityAccessControl<Template> TemplateAccessControl => _templateAccessControl.Value;
}
