/*
 * Join entity linking one user to one role by their ids, with a navigation property for each and
 * the user-related and role-related contracts that the UserRoleBuilder validations are typed on.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Auth.Builders;
using AlraLio.Domain.Auth.Contracts;
using AlraLio.Domain.Auth.Validations;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Validations;


namespace AlraLio.Domain.Auth.Entities
{
    public class UserRole : Entity, IUserRelated, IRoleRelated
    {

        public long UserId { get; set; }

        public virtual User User { get; set; }

        public long RoleId { get; set; }

        public virtual Role Role { get; set; }

    }
}
