/*
 * Adds the schedule playback log link to the permission rows that the user group permissions
 * mapping stores under the "SchedulePlaybackLog" discriminator.
 */
namespace AlraLio.Providers.EfCore.Configuration.Playback;

using global::AlraLio.Domain.Playback.Entities;
using global::AlraLio.Providers.EfCore.ValueConversions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class SchedulePlaybackLogUserGroupPermissionsConfiguration : IEntityTypeConfiguration<SchedulePlaybackLogUserGroupPermissions>
{
  public void Configure(EntityTypeBuilder<SchedulePlaybackLogUserGroupPermissions> builder)
  {
    builder.Property(x => x.SchedulePlaybackLogId).HasColumnName(nameof(SchedulePlaybackLogUserGroupPermissions.SchedulePlaybackLogId));

    // With Restrict, a schedule playback log cannot be deleted while permission rows still
    // reference it; those rows have to be removed first.
    builder.HasOne(x => x.SchedulePlaybackLog)
           .WithMany(x => x.UserGroupPermissions)
           .HasForeignKey(x => x.SchedulePlaybackLogId)
           .OnDelete(DeleteBehavior.Restrict);
  }
}
