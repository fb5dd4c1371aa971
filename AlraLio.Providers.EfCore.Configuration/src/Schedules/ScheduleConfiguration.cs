/*
 * Maps Schedule to the Schedules_Schedules table and declares five one-to-many relationships, each
 * keyed by ScheduleId on the child. Only triggers and execution environments get an explicit
 * cascade here. The permissions relationship is also configured from the
 * ScheduleUserGroupPermissions side, and that is where its cascade is set.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleConfiguration : IEntityTypeConfiguration<Schedule>
{
    public void Configure(EntityTypeBuilder<Schedule> builder)
    {
        builder.ToTable("Schedules_Schedules");

        builder.Property(x => x.ExecutionMode)
            .HasColumnName(nameof(Schedule.ExecutionMode));

        builder.Property(x => x.IsEnabled)
            .HasColumnName(nameof(Schedule.IsEnabled));

        // DisplayName, Description and Version are required non-Unicode columns capped at 128, 512
        // and 16 characters. EF Core does not check these lengths before saving, so longer values
        // fail in the database.
        builder.Property(x => x.DisplayName)
            .HasColumnName(nameof(Schedule.DisplayName))
            .HasMaxLength(128)
            .IsUnicode(false)
            .IsRequired();

        builder.Property(x => x.Description)
            .HasColumnName(nameof(Schedule.Description))
            .HasMaxLength(512)
            .IsUnicode(false)
            .IsRequired();

        builder.Property(x => x.Version)
            .HasColumnName(nameof(Schedule.Version))
            .HasMaxLength(16)
            .IsUnicode(false)
            .IsRequired();

        builder.Property(x => x.NotificationCondition)
            .HasColumnName(nameof(Schedule.NotificationCondition));

        builder.Property(x => x.DeletedAt)
            .HasColumnName(nameof(Schedule.DeletedAt))
            .IsUnicode(false)
            .IsRequired(false);

        // Deleting a schedule also deletes its triggers and, through the cascade further down, its
        // execution environments.
        builder.HasMany(x => x.Triggers)
            .WithOne(x => x.Schedule)
            .HasForeignKey(x => x.ScheduleId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.Activities)
            .WithOne(x => x.Schedule)
            .HasForeignKey(x => x.ScheduleId);

        builder.HasMany(x => x.UserGroupPermissions)
            .WithOne(x => x.Schedule)
            .HasForeignKey(x => x.ScheduleId);

        builder.HasMany(x => x.ExecutionEnvironments)
            .WithOne(x => x.Schedule)
            .HasForeignKey(x => x.ScheduleId)
            .OnDelete(DeleteBehavior.Cascade);

        // No OnDelete is set for activities or notification targets, so EF Core's default applies,
        // and that default depends on whether ScheduleId is required.
        builder.HasMany(x => x.NotificationTargets)
            .WithOne(x => x.Schedule)
            .HasForeignKey(x => x.ScheduleId);
    }
}
