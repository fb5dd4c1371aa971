/*
 * Describes the GraphQL input bound to TemplateDto: a display name plus a list of per-user-group
 * permission inputs.
 */
using GraphQL.Types;
using AlraLio.Dtos.Templates;

namespace AlraLio.Host.Services.Templates.Inputs
{
    class TemplateInput : InputObjectGraphType<TemplateDto>
    {
        public TemplateInput()
        {
            Field(x => x.DisplayName);
            Field<ListGraphType<TemplateUserGroupPermissionsInput>>(nameof(TemplateDto.UserGroupPermissions));
        }
    }
}
