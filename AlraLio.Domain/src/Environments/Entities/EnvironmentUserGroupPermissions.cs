/*
 * Links one user group's permissions to one environment. EntityId, which the base class declares
 * for generic permission code, reads EnvironmentId. EnvironmentBuilder uses the internal id
 * constructor with an id from its identity generator.
 */
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Entities; 
using AlraLio.Domain.Environments.Contracts;

namespace AlraLio.Domain.Environments.Entities
{
    public class EnvironmentUserGroupPermissions : EntityUserGroupPermissions,
        IEnvironmentSettingsRelated
    {
        public long EnvironmentId { get; set; }

        public virtual EnvironmentSettings Environment { get; set; }

        public override long EntityId
        {
            get
            {
                return EnvironmentId;
            }
        }

        public EnvironmentUserGroupPermissions() : base() { }

        internal EnvironmentUserGroupPermissions(long id) : base(id) { }
    }
}
