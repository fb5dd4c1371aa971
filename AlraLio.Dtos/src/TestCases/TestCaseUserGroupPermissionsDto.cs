/*
 * Test-case-specific name for the shared user-group permission fields; it adds nothing.
 */
using AlraLio.Dtos.Identity;

namespace AlraLio.Dtos.TestCases
{
    public class TestCaseUserGroupPermissionsDto : EntityUserGroupPermissionsDto
    {
    }
}
