/*
 * Abstract base for permission inputs: each derived input gets three permission flags bound from
 * the DTO and an id field named "UserGroupId" identifying the group.
 */
using GraphQL.Types;
using AlraLio.Dtos.Identity;

namespace AlraLio.Host.Services.Identity.Inputs
{
    internal abstract class EntityUserGroupPermissionsInput<T> : InputObjectGraphType<T> where T : EntityUserGroupPermissionsDto
    {
        protected EntityUserGroupPermissionsInput()
        {
            Field(x => x.CanDelete);
            Field(x => x.CanManagePermissions);
            Field(x => x.CanModify);
            Field<IdGraphType>().Name("UserGroupId");
        }
    }
}
