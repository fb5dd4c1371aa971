/*
 * Fills the credential navigation of an RdbActivity by delegating to the repository extension.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Repositories;

namespace AlraLio.Domain.Activities.Rdb.Serialization
{
    public class RdbActivitySerializationLoader
    {
        private readonly IRepository<RdbActivity> _activities;

        public RdbActivitySerializationLoader(IRepository<RdbActivity> activities)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
        }

        public void LoadProperties(RdbActivity instance)
        {
            // Skips the query when the credential is already loaded or no id is set, so repeated
            // calls cost at most one lookup.
            if(instance.DatabaseCredentialId.HasValue && instance.DatabaseCredential is null)
            {
                _activities.LoadDatabaseCredential(instance);
            }
        }
    }
}
