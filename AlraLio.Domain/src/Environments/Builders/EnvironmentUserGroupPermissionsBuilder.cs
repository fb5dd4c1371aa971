/*
 * Builds EnvironmentUserGroupPermissions on top of the generic user-group-permissions builder. It
 * binds the permission to an environment and declares the validations for its environment and user
 * group references. The base WithEntityId is routed to EnvironmentId.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Validations;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Validations;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Environments.Builders
{
    public class EnvironmentUserGroupPermissionsBuilder : EntityUserGroupPermissionsBuilder<EnvironmentUserGroupPermissions>
    {
        /// <summary>
        /// This expression-bodied property creates a new collection each time it is read, listing
        /// two validation types.
        /// </summary>
        protected override ValidationCollection<EnvironmentUserGroupPermissions> Validations => new ValidationCollection<EnvironmentUserGroupPermissions>
        {
            Types = new []
            {
               typeof(EnvironmentRelatedValidation<EnvironmentUserGroupPermissions>),
               typeof(UserGroupRelatedValidation<EnvironmentUserGroupPermissions>)
            }
        };

        public EnvironmentUserGroupPermissionsBuilder(IEntityBuilderServices<EnvironmentUserGroupPermissions> services) : base(services) { }

        /// <summary>
        /// Sets the navigation property and EnvironmentId from env.Id; a null env throws
        /// NullReferenceException.
        /// </summary>
        public EnvironmentUserGroupPermissionsBuilder WithEnvironment(EnvironmentSettings env)
        {
            Instance.Environment = env;

            return WithEnvironmentId(env.Id);
        }

        public EnvironmentUserGroupPermissionsBuilder WithEnvironmentId(long environmentId)
        {
            Instance.EnvironmentId = environmentId;

            return this;
        }

        public override EntityUserGroupPermissionsBuilder<EnvironmentUserGroupPermissions> WithEntityId(long entityId)
        {
            return WithEnvironmentId(entityId);
        }
    }
}
