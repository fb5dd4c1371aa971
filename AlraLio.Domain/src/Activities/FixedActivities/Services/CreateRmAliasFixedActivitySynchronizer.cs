/*
 * Keeps the stored record of the create-alias fixed activity in step with the attributes on
 * CreateRmAliasFixedActivity. Sync reads the display name, description, version and ActivityType
 * name by reflection. It then passes the manager a filter on Discriminator equal to that name,
 * plus a builder action that applies the same header, description and version.
 */
using System;
using System.Linq;
using System.Reflection;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.FixedActivities.Builders;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.FixedActivities.Services
{
    public class CreateRmAliasFixedActivitySynchronizer : IFixedActivitySynchoronizer
    {
        private readonly IManager<CreateRmAliasFixedActivity, CreateRmAliasFixedActivityBuilder> _manager;

        public CreateRmAliasFixedActivitySynchronizer(
            IManager<CreateRmAliasFixedActivity, CreateRmAliasFixedActivityBuilder> manager)
        {
            // A null manager fails here at construction rather than at the first Sync.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Sync()
        {
            // First() throws InvalidOperationException when the attribute is absent, so all four
            // attributes read below must be on the type for Sync to run.
            string attributeDisplayName = typeof(CreateRmAliasFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDisplayNameAttribute>()
               .First()
               .DisplayName;

            string attributeDescription = typeof(CreateRmAliasFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDescriptionAttribute>()
               .First()
               .Description;

            string attributeVersion = typeof(CreateRmAliasFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityVersionAttribute>()
               .First()
               .Version;

            string attributeDiscriminator = typeof(CreateRmAliasFixedActivity)
                .GetCustomAttributes()
                .OfType<ActivityTypeAttribute>()
                .First()
                .Name;

            // The ActivityType name is the lookup key. Renaming "FixedActivity.CreateRmAlias" on
            // the entity therefore stops it from matching a record saved under the old
            // Discriminator.
            _manager.EditOrCreate(
                x => x.Discriminator == attributeDiscriminator,
                b =>
                {
                    b.CreateOrUpdateHeader(h =>
                    {
                        h.AddoOwnerUserGroupPermissions(1);
                        h.SetDisplayName(attributeDisplayName);
                    });
                    b.WithDescription(attributeDescription);
                    b.WithVersion(attributeVersion);
                });
        }
    }
}
