/*
 * Builds a permission entry that links a user group to a playback log, on top of the shared
 * EntityUserGroupPermissionsBuilder. The base class's generic WithEntityId is routed to
 * WithPlaybackLogId, and the validations here check only the related user group.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Validations;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Builders
{
    class PlaybackLogUserGroupPermissionBuilder : EntityUserGroupPermissionsBuilder<PlaybackLogUserGroupPermissions>
    {
        /// <summary>
        /// Expression-bodied, so each read returns a new collection holding just the
        /// UserGroupRelatedValidation type.
        /// </summary>
        protected override ValidationCollection<PlaybackLogUserGroupPermissions> Validations => new ValidationCollection<PlaybackLogUserGroupPermissions>()
        {
            Types = new System.Type[]
            {
                typeof(UserGroupRelatedValidation<PlaybackLogUserGroupPermissions>)
            }
        };

        public PlaybackLogUserGroupPermissionBuilder(IEntityBuilderServices<PlaybackLogUserGroupPermissions> services) : base(services) { }

        /// <summary>
        /// Sets both the log reference and PlaybackLogId from the given log; a null log throws when
        /// its Id is read.
        /// </summary>
        public PlaybackLogUserGroupPermissionBuilder WithEnvironment(PlaybackLog log)
        {
            Instance.PlaybackLog = log;

            return WithPlaybackLogId(log.Id);
        }

        public PlaybackLogUserGroupPermissionBuilder WithPlaybackLogId(long logId)
        {
            Instance.PlaybackLogId = logId;

            return this;
        }

        public override EntityUserGroupPermissionsBuilder<PlaybackLogUserGroupPermissions> WithEntityId(long entityId) => WithPlaybackLogId(entityId);
    }
}
