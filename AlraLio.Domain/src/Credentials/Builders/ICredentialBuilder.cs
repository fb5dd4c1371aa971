/*
 * Fluent builder contract for a Credential subtype T. Each method returns the same builder, so a
 * display name and changes to user-group permissions can be chained before the build step
 * inherited from IBuilder.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Credentials.Entities;
using System;

namespace AlraLio.Domain.Credentials.Builders
{
    public interface ICredentialBuilder<T> : IBuilder<T> where T : Credential
    {
        ICredentialBuilder<T> WithDisplayName(string displayName);
        ICredentialBuilder<T> AddOrUpdateUserGroupPermissions(long userGroupId, Action<CredentialUserGroupPermissions> setter);
        ICredentialBuilder<T> AddOwnerUserGroupPermissions(long userGroupId);
        ICredentialBuilder<T> RemoveUserGroupPermissions(Func<CredentialUserGroupPermissions, bool> predicate);
        ICredentialBuilder<T> CleanUserGroupPermissions();
    }
}
