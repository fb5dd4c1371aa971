/*
 * Links per-user-group permission rows to an environment through EnvironmentId and leaves the
 * table name to EF Core's convention. Deleting an environment removes its permission rows by
 * cascade, the same shape as the credential permission mapping.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Environments
{
    public class EnvironmentUserGroupPermissionsConfiguration : IEntityTypeConfiguration<EnvironmentUserGroupPermissions>
    {
        public void Configure(EntityTypeBuilder<EnvironmentUserGroupPermissions> builder)
        {            
            builder.Property(x=>x.EnvironmentId)
                .HasColumnName(nameof(EnvironmentUserGroupPermissions.EnvironmentId));
            builder.HasOne(x=>x.Environment)
                .WithMany(x => x.UserGroupPermissions)
                .HasForeignKey(x => x.EnvironmentId)
                .OnDelete(DeleteBehavior.Cascade);            
        }
    }
}
