/*
 * GraphQL input for one user group's activity permissions: five flags mapped from the DTO plus the
 * group id.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Headers;

namespace AlraLio.Host.Services.Activities.Headers.Inputs
{
    internal class ActivityUserGroupPermissionsInput : InputObjectGraphType<ActivityUserGroupPermissionsDto>
    {
        public ActivityUserGroupPermissionsInput()
        {   
            Field(x => x.CanClone);
            Field(x => x.CanDuplicate);
            Field(x => x.CanDelete);            
            Field(x => x.CanManagePermissions);
            Field(x => x.CanModify);
            // Declared by name as an ID scalar rather than inferred from the DTO.
            Field<IdGraphType>("UserGroupId");
        }
    }
}
