/*
 * Maps schedule triggers to the Schedules_Triggers table and names the ScheduleId column after its
 * property.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleTriggerConfiguration : IEntityTypeConfiguration<ScheduleTrigger>
{
    public void Configure(EntityTypeBuilder<ScheduleTrigger> builder)
    {
        builder.ToTable("Schedules_Triggers");

        builder.Property(x => x.ScheduleId)
            .HasColumnName(nameof(ScheduleTrigger.ScheduleId));

        // BackgroundJobId may be null, so a trigger row can be saved before any job id is known;
        // the column is non-Unicode.
        builder.Property(x => x.BackgroundJobId)
            .HasColumnName(nameof(ScheduleTrigger.BackgroundJobId))
            .IsRequired(false)
            .IsUnicode(false);
    }
}
