/*
 * Binds one user group's delete, permission-management and modify flags plus its group id into a
 * TestCaseUserGroupPermissionsDto, the item type of a test case's permission list.
 */
using GraphQL.Types;
using AlraLio.Dtos.TestCases;

namespace AlraLio.Host.Services.TestCases.Inputs
{
    internal class TestCaseUserGroupPermissionsInput : InputObjectGraphType<TestCaseUserGroupPermissionsDto>
    {
        public TestCaseUserGroupPermissionsInput() : base()
        {
            Field<bool>(x => x.CanDelete);
            Field<bool>(x => x.CanManagePermissions);
            Field<bool>(x => x.CanModify);
            Field<IdGraphType>(nameof(TestCaseUserGroupPermissionsDto.UserGroupId));
        }
    }
}
