/*
 * Defines the GraphQL input that binds to EnvironmentDto for environment data.
 */
using GraphQL.Types;
using AlraLio.Dtos.Environments;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Environments.Inputs
{
    internal class EnvironmentInput : InputObjectGraphType<EnvironmentDto>
    {
        public EnvironmentInput()
        {
            // DisplayName and WorkDirectory get their GraphQL types inferred from the DTO
            // properties.
            Field(x => x.DisplayName);

            Field(x => x.WorkDirectory);

            // Items in the list must be non-null, but the list itself may be omitted.
            Field<ListGraphType<NonNullGraphType<StringKeyValueInput>>>()
                .Name("Custom");

            Field<IdGraphType>("DatabaseCredentialId");

            // The list is required, but its items are nullable.
            Field<NonNullGraphType<ListGraphType<EnvironmentUserGroupPermissionInput>>>()
                .Name("UserGroupPermissions");
        }
    }
}
