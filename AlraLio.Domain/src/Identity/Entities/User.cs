/*
 * User entity with a required display name and email, capped at 64 and 128 characters through
 * MaxLength, along with its group memberships and roles.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Auth.Entities;

namespace AlraLio.Domain.Identity.Entities
{
    public class User : Entity
    {
        public const int DISPLAYNAME_MAX_LENGTH = 64;
        public const int EMAIL_MAX_LENGTH = 128;

        [Required, MaxLength(DISPLAYNAME_MAX_LENGTH)]
        public string DisplayName { get; set; }

        [Required, MaxLength(EMAIL_MAX_LENGTH)]
        public string Email { get; set; }

        public virtual ICollection<UserGroupMember> UserGroupMembership { get; set; }

        public virtual ICollection<UserRole> Roles { get; set; }
    }
}
