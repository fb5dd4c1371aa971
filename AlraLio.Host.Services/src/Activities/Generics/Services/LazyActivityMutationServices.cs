/*
 * Groups the services an activity mutation needs behind Lazy wrappers, so creating the group does
 * not resolve any of them. Each property resolves its service on first access and returns the same
 * cached instance afterwards, so a mutation that never touches template access control never
 * builds that service. The generic constraints tie the activity manager to one activity type and
 * its builder.
 */
using System;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Host.Services.Activities.Generics.Services
{
    internal class LazyActivityMutationServices<TActivity, TBuilder> : IActivityMutationServices<TActivity, TBuilder>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
    {
        /// <summary>
        /// Kept as Lazy so that dependencies which are costly or cyclic are built only when a
        /// mutation actually uses them.
        /// </summary>
        private readonly Lazy<IUserGroupAccessControl> _userGroupAccessControl;
        private readonly Lazy<IActivityAccessControl> _activityAccessControl;
        private readonly Lazy<IActivityManager<TActivity, TBuilder>> _manager;
        private readonly Lazy<IEntityAccessControl<Domain.Templates.Entities.Template>> _templateAccessControl;

        public LazyActivityMutationServices(
            Lazy<IUserGroupAccessControl> userGroupAccessControl,
            Lazy<IActivityAccessControl> activityAccessControl,
            Lazy<IActivityManager<TActivity, TBuilder>> manager,
            Lazy<IEntityAccessControl<Domain.Templates.Entities.Template>> templateAccessControl)
        {
            // Only the Lazy wrappers are checked for null here; a null or failing service appears
            // only when its Value is first read.
            _userGroupAccessControl = userGroupAccessControl ?? throw new ArgumentNullException(nameof(userGroupAccessControl));
            _activityAccessControl = activityAccessControl ?? throw new ArgumentNullException(nameof(activityAccessControl));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _templateAccessControl = templateAccessControl ?? throw new ArgumentNullException(nameof(templateAccessControl));
        }

        /// <summary>
        /// Reading Value triggers creation on first use, so any resolution error surfaces here
        /// rather than in the constructor.
        /// </summary>
        public IUserGroupAccessControl UserGroupAccessControl => _userGroupAccessControl.Value;

        public IActivityAccessControl ActivityAccessControl => _activityAccessControl.Value;

        public IActivityManager<TActivity, TBuilder> Manager => _manager.Value;

        /// <summary>
        /// Template access control is the single-parameter form, unlike the query services, which
        /// use the form that also takes TemplateUserGroupPermissions.
        /// </summary>
        public IEntityAccessControl<Domain.Templates.Entities.Template> TemplateAccessControl => _templateAccessControl.Value;
    }
}
