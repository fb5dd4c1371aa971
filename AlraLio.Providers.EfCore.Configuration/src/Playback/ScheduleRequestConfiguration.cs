/*
 * Maps schedule requests to Playback_ScheduleRequests and links each request to its schedule, its
 * execution requests, one playback log and the requesting user. Unavailable servers are stored as
 * JSON and the status as text.
 */
namespace AlraLio.Providers.EfCore.Configuration.Playback;

using global::AlraLio.Domain.Playback.Entities;
using global::AlraLio.Providers.EfCore.ValueConversions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class ScheduleRequestConfiguration : IEntityTypeConfiguration<ScheduleRequest>
{
  public void Configure(EntityTypeBuilder<ScheduleRequest> builder)
  {
    builder.ToTable("Playback_ScheduleRequests");

    builder.Property(x => x.UnavailableServers).HasColumnName(nameof(ScheduleRequest.UnavailableServers)).HasJsonConversion();
    // HasConversion<string>() stores the status as a string of at most 30 characters instead of
    // its underlying value.
    builder.Property(x => x.Status).HasColumnName(nameof(ScheduleRequest.Status)).HasConversion<string>().HasMaxLength(30).IsRequired();

    builder.HasOne(x => x.Schedule)
           .WithMany()
           .OnDelete(DeleteBehavior.Cascade);

    builder.HasMany(x => x.ExecutionRequests)
           .WithOne(x => x.ScheduleRequest)
           .OnDelete(DeleteBehavior.Cascade);

    // The one-to-one key sits on the playback log as ScheduleRequestId, and Restrict blocks
    // deleting a request that still has a log.
    builder.HasOne(x => x.SchedulePlaybackLog)
           .WithOne(x => x.ScheduleRequest)
           .HasForeignKey<SchedulePlaybackLog>(x => x.ScheduleRequestId)
           .OnDelete(DeleteBehavior.Restrict);

    builder.HasOne(x => x.User)
           .WithMany()
           .HasForeignKey(x => x.UserId)
           .IsRequired()
           .OnDelete(DeleteBehavior.Cascade);

    //non-unique foreign keys
    builder.HasIndex(x => x.ScheduleId).IsUnique(false);
    builder.HasIndex(x => x.UserId).IsUnique(false);
  }
}
