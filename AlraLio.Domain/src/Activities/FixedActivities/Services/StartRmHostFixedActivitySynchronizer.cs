/*
 * Brings the stored record of StartRmHostFixedActivity in line with the type's attributes. Sync
 * reads display name, description, version and the ActivityType name through reflection. It passes
 * the manager a Discriminator predicate built from that name and a builder action. The action
 * writes the header and then sets the description and version on the record.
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
    public class StartRmHostFixedActivitySynchronizer : IFixedActivitySynchoronizer
    {
        private readonly IManager<StartRmHostFixedActivity, StartRmHostFixedActivityBuilder> _manager;

        public StartRmHostFixedActivitySynchronizer(
            IManager<StartRmHostFixedActivity, StartRmHostFixedActivityBuilder> manager)
        {
            // Null is refused at construction, so a misconfigured container fails when this class
            // is resolved.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Sync()
        {
            // Each of these four reads calls First(), so a missing attribute throws
            // InvalidOperationException before anything is written.
            string attributeDisplayName = typeof(StartRmHostFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDisplayNameAttribute>()
               .First()
               .DisplayName;

            string attributeDescription = typeof(StartRmHostFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDescriptionAttribute>()
               .First()
               .Description;

            string attributeVersion = typeof(StartRmHostFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityVersionAttribute>()
               .First()
               .Version;

            string attributeDiscriminator = typeof(StartRmHostFixedActivity)
                .GetCustomAttributes()
                .OfType<ActivityTypeAttribute>()
                .First()
                .Name;

            // The Discriminator match uses the ActivityType name, so renaming that attribute means
            // an existing record stored under the old name no longer matches.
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
