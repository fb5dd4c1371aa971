/*
 * Maps schedule permission rows for user groups and names ScheduleId after its property.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleUserGroupPermissionsConfiguration : IEntityTypeConfiguration<ScheduleUserGroupPermissions>
{
    public void Configure(EntityTypeBuilder<ScheduleUserGroupPermissions> builder)
    {
        builder.Property(x => x.ScheduleId)
            .HasColumnName(nameof(ScheduleUserGroupPermissions.ScheduleId));

        // This is the same relationship that ScheduleConfiguration declares from the Schedule
        // side. The cascade set here means deleting a schedule deletes its permission rows.
        builder.HasOne(x => x.Schedule)
            .WithMany(x => x.UserGroupPermissions)
            .HasForeignKey(x => x.ScheduleId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
