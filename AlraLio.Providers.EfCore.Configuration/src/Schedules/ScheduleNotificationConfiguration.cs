/*
 * Maps all schedule notifications to the single Schedules_Notifications table, with ScheduleId
 * linking each row to its schedule.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleNotificationConfiguration : IEntityTypeConfiguration<ScheduleNotification>
{
    public void Configure(EntityTypeBuilder<ScheduleNotification> builder)
    {
        builder.ToTable("Schedules_Notifications");

        builder.Property(x => x.ScheduleId)
            .HasColumnName(nameof(ScheduleNotification.ScheduleId));

        // A shadow Discriminator column tells the three notification kinds apart; renaming these
        // strings stops existing rows from loading as their types.
        builder.HasDiscriminator()
            .HasValue<ScheduleMailAddressNotification>("MailAddress")
            .HasValue<ScheduleUserGroupNotification>("UserGroup")
            .HasValue<ScheduleUserNotification>("User");
    }
}
