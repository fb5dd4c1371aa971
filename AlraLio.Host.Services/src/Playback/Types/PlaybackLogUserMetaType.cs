/*
 * Resolves, for the current user, whether they may modify, delete or manage permissions on a given
 * playback log. Each field delegates asynchronously to the entity access control with the log's
 * id.
 */
using GraphQL.Types;
using System;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Host.Services.Playback.Types
{
    class PlaybackLogUserMetaType : ObjectGraphType<PlaybackLog>
    {
        private readonly IEntityAccessControl<PlaybackLog> _accessControl;
        private readonly Lazy<IUserContext> _userContext;

        /// <summary>
        /// The user context is resolved lazily, so CurrentUser is read only when one of the fields
        /// is resolved.
        /// </summary>
        public PlaybackLogUserMetaType(
            IEntityAccessControl<PlaybackLog> accessControl,
            Lazy<IUserContext> userContext) : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        /// <summary>
        /// This constructor is private and is called by the public one, which assigns the
        /// dependencies these resolvers read at resolve time.
        /// </summary>
        private PlaybackLogUserMetaType()
        {
            Field<BooleanGraphType, bool>("canModify")
                .ResolveAsync(context =>
                    _accessControl.UserCanModifyAsync(_userContext.Value.CurrentUser, context.Source.Id)
                );

            Field<BooleanGraphType, bool>("canDelete")
                .ResolveAsync(context =>
                    _accessControl.UserCanDeleteAsync(_userContext.Value.CurrentUser, context.Source.Id)
                );

            Field<BooleanGraphType, bool>("canManagePermissions")
                .ResolveAsync(context =>
                    _accessControl.UserCanManagePermissionsAsync(_userContext.Value.CurrentUser, context.Source.Id)
                );
        }
    }
}
