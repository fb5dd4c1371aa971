/*
 * Maps user notifications. UserId is the foreign key to User, and WithMany() without a navigation
 * leaves User with no collection of these notifications. These rows share Schedules_Notifications
 * with the other notification kinds.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleUserNotificationConfiguration : IEntityTypeConfiguration<ScheduleUserNotification>
{
    public void Configure(EntityTypeBuilder<ScheduleUserNotification> builder)
    {
        builder.Property(x => x.UserId)
            .HasColumnName(nameof(ScheduleUserNotification.UserId));

        builder.HasOne(x => x.User)
            .WithMany()
            .HasForeignKey(x => x.UserId);
    }
}
