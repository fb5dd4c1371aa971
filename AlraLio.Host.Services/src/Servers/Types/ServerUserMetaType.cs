/*
 * Exposes the current user's delete, manage-permissions and modify rights on one server. Each
 * right is resolved by its own access control call for the paired user and server Id.
 */
using System;
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Host.Services.Servers.Types
{
    internal class ServerUserMetaType : ObjectGraphType<(Server server, User user)>
    {
        private readonly IEntityAccessControl<Server> _accessControl;

        /// <summary>
        /// The parameterless constructor registers the resolvers, which read the access control
        /// only at request time, after this constructor has set it.
        /// </summary>
        public ServerUserMetaType(IEntityAccessControl<Server> accessControl)
            : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
        }

        public ServerUserMetaType()
        {
            Field<BooleanGraphType, bool>("canDelete")
                .ResolveAsync(context => _accessControl.UserCanDeleteAsync(context.Source.user, context.Source.server.Id));

            Field<BooleanGraphType, bool>("canManagePermissions")
                .ResolveAsync(context => _accessControl.UserCanManagePermissionsAsync(context.Source.user, context.Source.server.Id));

            Field<BooleanGraphType, bool>("canModify")
                .ResolveAsync(context => _accessControl.UserCanModifyAsync(context.Source.user, context.Source.server.Id));
        }
    }
}
