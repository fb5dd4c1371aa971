/*
 * Names the MailAddress column for mail-address notifications. These rows live in
 * Schedules_Notifications and carry the discriminator "MailAddress", both set in
 * ScheduleNotificationConfiguration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleMailAddressNotificationConfiguration : IEntityTypeConfiguration<ScheduleMailAddressNotification>
{
    public void Configure(EntityTypeBuilder<ScheduleMailAddressNotification> builder)
    {
        builder.Property(x => x.MailAddress)
            .HasColumnName(nameof(ScheduleMailAddressNotification.MailAddress));
    }
}
