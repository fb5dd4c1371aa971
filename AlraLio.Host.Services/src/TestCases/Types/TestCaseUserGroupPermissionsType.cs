/*
 * Output type for a test case's user-group permission rows; it adds no fields of its own and
 * passes the UserGroup loader to EntityUserGroupPermissionsType.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.TestCases.Types
{
    internal class TestCaseUserGroupPermissionsType : EntityUserGroupPermissionsType<TestCaseUserGroupPermissions>
    {
        public TestCaseUserGroupPermissionsType(IEntityLoader<UserGroup> userGroups) : base(userGroups)
        {
        }
    }
}
