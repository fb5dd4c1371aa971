/*
 * Builder for Permission entities; WithName sets the name on the instance being built and returns
 * the builder so that calls chain.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Auth.Entities;


namespace AlraLio.Domain.Auth.Builders
{
    public class PermissionBuilder : EntityBuilder<Permission>
    {

        public PermissionBuilder(IEntityBuilderServices<Permission> services) : base(services)
        {
        }

        public PermissionBuilder WithName(string name)
        {
            Instance.Name = name;
            return this;
        }

    }
}
