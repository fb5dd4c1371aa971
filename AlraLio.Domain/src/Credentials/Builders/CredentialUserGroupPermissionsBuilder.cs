/*
 * Builds credential-specific user group permission entries on top of the generic entity group
 * permission builder. It points the generic entity id at CredentialId and replaces the validations
 * with the credential and user group checks.
 */
namespace AlraLio.Domain.Credentials.Builders
{
    using Core.Domain.Builders;
    using Core.Domain.Validation;
    using Entities;
    using Identity.Builders;
    using Identity.Entities;
    using AlraLio.Domain.Credentials.Validations;
    using AlraLio.Domain.Identity.Validations;

    public class CredentialUserGroupPermissionsBuilder : EntityUserGroupPermissionsBuilder<CredentialUserGroupPermissions>
    {
        #region Overrides

        /// <summary>
        /// Each read returns a new collection with two validation types: one for the credential
        /// relation and one for the user group relation.
        /// </summary>
        protected override ValidationCollection<CredentialUserGroupPermissions> Validations
        {
            get
            {
                return new ValidationCollection<CredentialUserGroupPermissions>
                {
                    Types = new[]
                    {
                        typeof(CredentialRelatedValidation<CredentialUserGroupPermissions>),
                        typeof(UserGroupRelatedValidation<CredentialUserGroupPermissions>)
                    }
                };
            }
        }

        #endregion

        public CredentialUserGroupPermissionsBuilder(IEntityBuilderServices<CredentialUserGroupPermissions> services)
            : base(services)
        {
        }

        /// <summary>
        /// Sets both the navigation property and the id. A null Credential is assigned first, then
        /// throws a NullReferenceException when its Id is read.
        /// </summary>
        public CredentialUserGroupPermissionsBuilder SetCredential(Credential Credential)
        {
            Instance.Credential = Credential;
            return SetCredentialId(Credential.Id);
        }

        public CredentialUserGroupPermissionsBuilder SetCredentialId(long CredentialId)
        {
            Instance.CredentialId = CredentialId;
            return this;
        }

        #region Overrides

        /// <summary>
        /// Maps the generic entity id onto CredentialId, so code that calls WithEntityId on the
        /// base builder sets the credential link.
        /// </summary>
        public override EntityUserGroupPermissionsBuilder<CredentialUserGroupPermissions> WithEntityId(long entityId)
        {
            return SetCredentialId(entityId);
        }

        #endregion
    }
}
