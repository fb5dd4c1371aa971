/*
 * GraphQL input for creating or editing a server: a required name, an optional description and a
 * required list of group permission entries.
 */
using GraphQL.Types;
using AlraLio.HostApi.Servers;

namespace AlraLio.Host.Services.Servers.Inputs
{
    internal class ServerInput : InputObjectGraphType<ServerDto>
    {
        public ServerInput()
        {
            Field<NonNullGraphType<StringGraphType>>("Name");

            Field<StringGraphType>("Description");

            Field<NonNullGraphType<ListGraphType<ServerUserGroupPermissionsInput>>>("UserGroupPermissions");
        }
    }
}
