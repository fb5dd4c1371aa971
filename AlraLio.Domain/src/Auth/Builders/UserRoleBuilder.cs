/*
 * Builds UserRole links from a user id and a role id, checked by a role-related validation and a
 * user-related validation.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Auth.Validations;
using AlraLio.Domain.Identity.Validations;


namespace AlraLio.Domain.Auth.Builders
{
    public class UserRoleBuilder : EntityBuilder<UserRole>
    {

        /// <summary>
        /// A new collection is created on each read, and its Types names the role and user
        /// validations that apply to this entity.
        /// </summary>
        protected override ValidationCollection<UserRole> Validations
        {
            get
            {
                var validations = new ValidationCollection<UserRole>();

                validations.Types = new[] { typeof(RoleRelatedValidation<UserRole>), typeof(UserRelatedValidation<UserRole>) };

                return validations;
            }
        }

        public UserRoleBuilder(IEntityBuilderServices<UserRole> services) : base(services)
        {
        }

        public UserRoleBuilder WithUserId(long userId)
        {
            Instance.UserId = userId;
            return this;
        }

        public UserRoleBuilder WithRoleId(long roleId)
        {
            Instance.RoleId = roleId;
            return this;
        }

    }
}
