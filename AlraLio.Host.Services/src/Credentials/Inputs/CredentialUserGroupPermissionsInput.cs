/*
 * Specializes the shared user-group permission input for credential DTOs; the constructor adds
 * nothing, so every field comes from EntityUserGroupPermissionsInput.
 */
using GraphQL.Builders;
using GraphQL.Types;
using AlraLio.Dtos.Credentials;
using AlraLio.Host.Services.Identity.Inputs;

namespace AlraLio.Host.Services.Credentials.Inputs
{
    internal class CredentialUserGroupPermissionsInput : EntityUserGroupPermissionsInput<CredentialUserGroupPermissionsDto>
    {
        public CredentialUserGroupPermissionsInput() : base()
        {

        }
    }
}
