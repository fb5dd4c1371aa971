/*
 * Synchronizes the stored record of the script update applier activity with the attributes on
 * DatabaseScriptUpdateApplierFixedActivity. Each Sync reads four attribute values with reflection:
 * display name, description, version and the ActivityType name. It hands the manager a predicate
 * matching that name against Discriminator and a builder callback that sets the header,
 * description and version. The flow is identical to the other per-activity synchronizers; only the
 * entity and builder types differ.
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
    public class DatabaseScriptUpdateApplierFixedActivitySynchronizer : IFixedActivitySynchoronizer
    {
        private readonly IManager<DatabaseScriptUpdateApplierFixedActivity, DatabaseScriptUpdateApplierFixedActivityBuilder> _manager;

        public DatabaseScriptUpdateApplierFixedActivitySynchronizer(
            IManager<DatabaseScriptUpdateApplierFixedActivity, DatabaseScriptUpdateApplierFixedActivityBuilder> manager)
        {
            // Rejecting null here means Sync never has to check the manager.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Sync()
        {
            // Every lookup ends in First(), which throws if the attribute is missing. Each
            // attribute is read by a separate reflection pass over the type's custom attributes.
            string attributeDisplayName = typeof(DatabaseScriptUpdateApplierFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDisplayNameAttribute>()
               .First()
               .DisplayName;

            string attributeDescription = typeof(DatabaseScriptUpdateApplierFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityDescriptionAttribute>()
               .First()
               .Description;

            string attributeVersion = typeof(DatabaseScriptUpdateApplierFixedActivity)
               .GetCustomAttributes()
               .OfType<FixedActivityVersionAttribute>()
               .First()
               .Version;

            string attributeDiscriminator = typeof(DatabaseScriptUpdateApplierFixedActivity)
                .GetCustomAttributes()
                .OfType<ActivityTypeAttribute>()
                .First()
                .Name;

            // Discriminator is compared with "FixedActivity.DatabaseScriptUpdateApplier", the name
            // from the ActivityType attribute. Changing that name breaks the match with any record
            // stored under the previous one.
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
