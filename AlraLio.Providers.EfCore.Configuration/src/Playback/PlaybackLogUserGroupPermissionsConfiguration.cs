/*
 * Links each playback-log permission row to its log through PlaybackLogId, under the collection
 * UserGroupPermissions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Playback
{
    internal class PlaybackLogUserGroupPermissionsConfiguration
        : IEntityTypeConfiguration<PlaybackLogUserGroupPermissions>
    {
        public void Configure(EntityTypeBuilder<PlaybackLogUserGroupPermissions> builder)
        {
            builder.Property(x => x.PlaybackLogId)
                .HasColumnName("PlaybackLogId");
            // Cascade means deleting a playback log deletes all of its permission rows with it.
            builder.HasOne(x => x.PlaybackLog)
                .WithMany(x => x.UserGroupPermissions)
                .HasForeignKey(x => x.PlaybackLogId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
