/*
 * Resolves, for a single credential, whether the current user can delete it, manage its
 * permissions, or modify it. Each flag is one access-control call made with the credential Id. The
 * fields are declared in the private constructor, which the public one chains to and which runs
 * before the dependencies are assigned. The resolvers read those dependencies only when they run,
 * by which point they are set.
 */
using GraphQL.Types;
using System;
using System.Security.Cryptography;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Host.Services.Credentials.Types {
    class CredentialUserMetaType : ObjectGraphType<Credential> {
        private readonly IEntityAccessControl<Credential> _accessControl;
        /// <summary>
        /// Lazy, so the user context is resolved on the first resolver call, not when the type is
        /// built.
        /// </summary>
        private readonly Lazy<IUserContext> _userContext;

        public CredentialUserMetaType(IEntityAccessControl<Credential> accessControl, Lazy<IUserContext> userContext) : this() {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        private CredentialUserMetaType() {
            Field<BooleanGraphType, bool>()
                .Name("canDelete")
                .ResolveAsync(context => _accessControl.UserCanDeleteAsync(_userContext.Value.CurrentUser, context.Source.Id));
            Field<BooleanGraphType, bool>()
                .Name("canManagePermissions")
                .ResolveAsync(context => _accessControl.UserCanManagePermissionsAsync(_userContext.Value.CurrentUser, context.Source.Id));
            Field<BooleanGraphType, bool>()
                .Name("canModify")
                .ResolveAsync(context => _accessControl.UserCanModifyAsync(_userContext.Value.CurrentUser, context.Source.Id));
        }
    }
}
