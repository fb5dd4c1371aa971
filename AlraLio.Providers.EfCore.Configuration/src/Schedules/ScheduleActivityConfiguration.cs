/*
 * Maps schedule activities to the Schedules_Activities table, names each key column after its
 * property and links each row to one Activity.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleActivityConfiguration : IEntityTypeConfiguration<ScheduleActivity>
{
    public void Configure(EntityTypeBuilder<ScheduleActivity> builder)
    {
        builder.ToTable("Schedules_Activities");

        builder.Property(x => x.ActivityId)
            .HasColumnName(nameof(ScheduleActivity.ActivityId));

        builder.Property(x => x.ScheduleId)
            .HasColumnName(nameof(ScheduleActivity.ScheduleId));

        builder.Property(x => x.SortKey)
            .HasColumnName(nameof(ScheduleActivity.SortKey));

        // WithMany() without an argument means Activity keeps no collection of schedule
        // activities, and ActivityId is the foreign key.
        builder.HasOne(x => x.Activity)
            .WithMany()
            .HasForeignKey(x => x.ActivityId);
    }
}
