/*
 * Maps server permission rows for user groups and names ServerId after its property.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Servers;

public class ServerUserGroupPermissionsConfiguration : IEntityTypeConfiguration<ServerUserGroupPermissions>
{
    public void Configure(EntityTypeBuilder<ServerUserGroupPermissions> builder)
    {
        builder.Property(x => x.ServerId)
            .HasColumnName(nameof(ServerUserGroupPermissions.ServerId));

        // Pairs with Server.UserGroupPermissions and cascades, so deleting a server also deletes
        // its permission rows.
        builder.HasOne(x => x.Server)
            .WithMany(x => x.UserGroupPermissions)
            .HasForeignKey(x => x.ServerId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
