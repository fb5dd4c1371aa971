/*
 * Specializes the shared user-group permissions builder for activity headers. The generic entity
 * id is routed to ActivityHeaderId, and the owner preset gains the clone and duplicate rights.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Builders;

namespace AlraLio.Domain.Activities.Builders
{
    public class ActivityUserGroupPermissionsBuilder : EntityUserGroupPermissionsBuilder<ActivityUserGroupPermissions>
    {
        public ActivityUserGroupPermissionsBuilder(IEntityBuilderServices<ActivityUserGroupPermissions> services) : base(services)
        {
        }
        public ActivityUserGroupPermissionsBuilder WithActivityHeader(ActivityHeader header)
        {
            Instance.ActivityHeader = header;

            // Assigns the navigation property first, then reuses WithActivityHeaderId so the key
            // always comes from the same header. The header must not be null.
            return WithActivityHeaderId(header.Id);
        }

        public ActivityUserGroupPermissionsBuilder WithActivityHeaderId(long id)
        {
            Instance.ActivityHeaderId = id;

            return this;
        }
        public override EntityUserGroupPermissionsBuilder<ActivityUserGroupPermissions> WithEntityId(long entityId)
        {
            // Lets base-class code that sets a generic entity id fill ActivityHeaderId, so
            // permissions set through the base still point at the activity header.
            return WithActivityHeaderId(entityId);
        }
        public ActivityUserGroupPermissionsBuilder WithCanClone(bool canClone)
        {
            Instance.CanClone = canClone;

            return this;
        }

        public ActivityUserGroupPermissionsBuilder WithCanDuplicate(bool canDuplicate)
        {
            Instance.CanDuplicate = canDuplicate;

            return this;
        }

        public override EntityUserGroupPermissionsBuilder<ActivityUserGroupPermissions> AsOwner()
        {
            // Runs the base owner setup first and then grants clone and duplicate as well. The
            // result is the same builder, typed as the base.
            base.AsOwner();
            WithCanClone(true);

            return WithCanDuplicate(true);
        }
    }
}
