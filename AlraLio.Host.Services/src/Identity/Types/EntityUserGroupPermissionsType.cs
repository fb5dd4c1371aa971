/*
 * Abstract GraphQL object type shared by entities deriving from EntityUserGroupPermissions. It
 * exposes the related group's id, the group itself and three permission flags. The group is
 * fetched by UserGroupId through the injected IEntityLoader only when that field is requested; the
 * other fields read straight from the source entity.
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity.Types
{
    internal abstract class EntityUserGroupPermissionsType<T> : ObjectGraphType<T>
        where T : EntityUserGroupPermissions
    {

        protected EntityUserGroupPermissionsType(
            IEntityLoader<UserGroup> userGroups)
        {
            Field<IdGraphType>()
                .Name("userGroupId")
                .Description("Identificador do grupo relacionado")
                .Resolve(x => x.Source.UserGroupId);

            // The final field name is userGroup, because Name replaces the name given to Field.
            Field<UserGroupType, UserGroup>("default")
                .Name("userGroup")
                .Description("Grupo relacionado")
                .ResolveAsync(context => userGroups
                    .LoadByIdAsync(context.Source.UserGroupId));

            Field<BooleanGraphType>()
                .Name("canDelete")
                .Description("Usuários do grupo podem apagar o registro")
                .Resolve(x => x.Source.CanDelete);

            Field<BooleanGraphType>()
                .Name("canManagePermissions")
                .Description("Usuários do grupo podem gerenciar as permissões deste e de outros grupos")
                .Resolve(x => x.Source.CanManagePermissions);

            Field<BooleanGraphType>()
                .Name("canModify")
                .Description("Usuários do grupo podem realizar alterações no registro")
                .Resolve(x => x.Source.CanModify);
        }
    }
}
