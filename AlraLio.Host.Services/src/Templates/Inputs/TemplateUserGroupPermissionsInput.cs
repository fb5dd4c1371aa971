/*
 * Describes the input for one user group's template permissions: three flags bound from the DTO,
 * plus the group's id.
 */
using GraphQL.Types;
using AlraLio.Dtos.Templates;

namespace AlraLio.Host.Services.Templates.Inputs
{
    public class TemplateUserGroupPermissionsInput : InputObjectGraphType<TemplateUserGroupPermissionsDto>
    {
        public TemplateUserGroupPermissionsInput()
        {
            Field(x => x.CanDelete);
            Field(x => x.CanManagePermissions);
            Field(x => x.CanModify);
            // Declared with IdGraphType rather than inferred from the property's type.
            Field<IdGraphType>(nameof(TemplateUserGroupPermissionsDto.UserGroupId));
        }
    }
}
