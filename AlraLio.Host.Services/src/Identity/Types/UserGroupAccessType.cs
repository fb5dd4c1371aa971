/*
 * Maps a UserGroupAccess value to a GraphQL object holding its role, its access type and three
 * permission flags read from GetPermissions().
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Host.Services.Identity.Types
{
    public class UserGroupAccessType : ObjectGraphType<UserGroupAccess>
    {
        public UserGroupAccessType()
        {
            Name = nameof(UserGroupAccess);
            Field<UserGroupMemberRolesEnum>().Name("role").Resolve(x => x.Source.Role);
            // The domain enum is fully qualified because inside this namespace the bare name would
            // resolve to this graph type.
            Field<EnumerationGraphType<AlraLio.Domain.Identity.ValueObjects.UserGroupAccessType>>().Name("type").Resolve(x => x.Source.Type);
            Field<BooleanGraphType>().Name("canCreateChild").Resolve(x => x.Source.GetPermissions().CanCreateChild);
            Field<BooleanGraphType>().Name("canEdit").Resolve(x => x.Source.GetPermissions().CanEdit);
            Field<BooleanGraphType>().Name("hasAccess").Resolve(x => x.Source.GetPermissions().HasAccess);
        }
    }
}
