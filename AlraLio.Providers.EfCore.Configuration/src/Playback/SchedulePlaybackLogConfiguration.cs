/*
 * Maps schedule run logs to Playback_ScheduleLogs, each with a required result and start and
 * finish times, tied to a schedule.
 */
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Playback
{
    public class SchedulePlaybackLogConfiguration : IEntityTypeConfiguration<SchedulePlaybackLog>
    {
        public void Configure(EntityTypeBuilder<SchedulePlaybackLog> builder)
        {
            builder.ToTable("Playback_ScheduleLogs");

            // HasConversion<string> stores the result as text of at most 30 characters, so longer
            // values will not fit the column.
            builder.Property(c => c.Result)
                .HasColumnName(nameof(SchedulePlaybackLog.Result))
                .HasConversion<string>()
                .HasMaxLength(30)
                .IsRequired();

            builder.Property(c => c.StartedAt)
                .IsRequired();

            builder.Property(c => c.FinishedAt)
                .IsRequired();

            // No foreign key is named, so EF Core's conventions choose it. Deleting a schedule
            // deletes its run logs.
            builder.HasOne(x => x.Schedule)
                .WithMany()
                .OnDelete(DeleteBehavior.Cascade);

        }
    }
}
