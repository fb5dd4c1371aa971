/*
 * Base for each credential input type, declaring the two fields every credential requires: a
 * display name and a list of user-group permissions.
 */
using GraphQL.Builders;
using GraphQL.Types;
using AlraLio.Dtos.Credentials;

namespace AlraLio.Host.Services.Credentials.Inputs
{
    public abstract class CredentialInput<T> : InputObjectGraphType<T> where T : CredentialDto
    {
        protected CredentialInput()
        {
            this.Field<NonNullGraphType<StringGraphType>>("DisplayName", "Nome da credencial");

            // The list itself is non-null but may be empty, and its elements are nullable as
            // declared.
            this.Field<NonNullGraphType<ListGraphType<CredentialUserGroupPermissionsInput>>>("UserGroupPermissions", "Permissões");
        }
    }
}
