/*
 * Fixed identity of the root user, with id 1, plus its seed membership and role links. The
 * properties build new objects on each read. Roles is a single list created once and shared.
 */
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Identity.Entities;
using System.Collections.Generic;
using System.Collections;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Identity.ValueObjects
{
    public static class RootUser
    {
        public const long Id = 1L;
        public static User UntrackedValue
        {
            get
            {
                // New instance on every read, not attached to any data context.
                return new User
                {
                    Id = 1L,
                    DisplayName = "Root (Administrador geral)",
                    Email = "admin@admin.example"
                };
            }
        }

        public static IEnumerable<UserGroupMember> UserGroupMembership
        {
            get 
            {
                return new List<UserGroupMember>()
                {
                    new UserGroupMember
                    {
                        // The fixed membership id keeps the seed row stable. It makes user 1 an
                        // Administrator of group 1, the same id as AllUserGroup.Id.
                        Id = 1001L,
                        Roles = UserGroupMemberRoles.Administrator,
                        UserGroupId = 1L,
                        UserId = 1L
                    }
                };
            }
        }

        /// <summary>
        /// Unlike the properties above, this field is created once, so every caller shares and can
        /// modify the same list.
        /// </summary>
        public static IEnumerable<UserRole> Roles = new List<UserRole>()
        {
            new UserRole()
            {
                Id = 1002L,
                RoleId = 1L,
                UserId = 1L,
            }
        };
    }
}
