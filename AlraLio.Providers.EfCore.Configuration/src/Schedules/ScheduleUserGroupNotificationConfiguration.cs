/*
 * Maps user-group notifications. UserGroupId is the foreign key to UserGroup, and WithMany()
 * without a navigation means UserGroup keeps no collection of these notifications.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleUserGroupNotificationConfiguration : IEntityTypeConfiguration<ScheduleUserGroupNotification>
{
    public void Configure(EntityTypeBuilder<ScheduleUserGroupNotification> builder)
    {
        builder.Property(x => x.UserGroupId)
            .HasColumnName(nameof(ScheduleUserGroupNotification.UserGroupId));

        builder.HasOne(x => x.UserGroup)
            .WithMany()
            .HasForeignKey(x => x.UserGroupId);
    }
}
