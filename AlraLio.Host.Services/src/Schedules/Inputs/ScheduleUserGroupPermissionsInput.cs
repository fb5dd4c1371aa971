/*
 * GraphQL input for a user group's schedule permissions: three permission fields inferred from the
 * DTO, plus the group id.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleUserGroupPermissionsInput
        : InputObjectGraphType<ScheduleUserGroupPermissionsDto>
    {
        public ScheduleUserGroupPermissionsInput()
        {
            Field(x => x.CanDelete);
            Field(x => x.CanManagePermissions);
            Field(x => x.CanModify);
            // Declared explicitly as an ID scalar instead of using the type inferred from the DTO
            // property, and left nullable.
            Field<IdGraphType>(nameof(ScheduleUserGroupPermissionsDto.UserGroupId));
        }
    }
}
