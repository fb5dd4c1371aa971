/*
 * Reflects the attributes of StartRmExeFixedActivity into its stored record. Sync collects the
 * display name, description, version and ActivityType name from the type. It then calls
 * EditOrCreate with a Discriminator filter on that name and a builder callback. That callback sets
 * the header's owner group permission and display name, then the description and version.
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
    public class StartRmExeFixedActivitySynchronizer : IFixedActivitySynchoronizer
    {
        private readonly IManager<StartRmExeFixedActivity, StartRmExeFixedActivityBuilder> _manager;

        public StartRmExeFixedActivitySynchronizer(
            IManager<StartRmExeFixedActivity, StartRmExeFixedActivityBuilder> manager)
        {
            // The manager is required; a null value throws ArgumentNullException before any Sync
            // can run.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Sync()
        {
            // If the type lacks this attribute, First() throws and the manager is never called;
            // the same holds for the three lookups below.
            string attributeDisplayName = typeof(StartRmExeFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDisplayNameAttribute>()
               .First()
               .DisplayName;

            string attributeDescription = typeof(StartRmExeFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDescriptionAttribute>()
               .First()
               .Description;

            string attributeVersion = typeof(StartRmExeFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityVersionAttribute>()
               .First()
               .Version;

            string attributeDiscriminator = typeof(StartRmExeFixedActivity)
                .GetCustomAttributes()
                .OfType<ActivityTypeAttribute>()
                .First()
                .Name;

            // Records are matched on the ActivityType name "FixedActivity.StartRmExe"... rather on
            // whatever name that attribute carries, so a rename no longer matches the record
            // stored under the old Discriminator.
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
