/*
 * Fluent builder for User in which each Set method writes one field on the builder's Instance and
 * returns the builder for chaining. No value is checked here; the length limits are attributes on
 * User.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Builders
{
    public class UserBuilder : EntityBuilder<User>
    {
        public UserBuilder(IEntityBuilderServices<User> services) : base(services) { }

        public UserBuilder SetDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;

            return this;
        }

        public UserBuilder SetEmail(string email)
        {
            Instance.Email = email;

            return this;
        }
    }
}
