/*
 * Links per-user-group permission rows to a credential through CredentialId. No table name is set,
 * so EF Core's naming convention picks it. Deleting a credential deletes its permission rows by
 * cascade.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Credentials
{
    public class CredentialUserGroupPermissionsConfiguration : IEntityTypeConfiguration<CredentialUserGroupPermissions>
    {
        public void Configure(EntityTypeBuilder<CredentialUserGroupPermissions> builder)
        {
            builder.Property(x => x.CredentialId)
                .HasColumnName(nameof(CredentialUserGroupPermissions.CredentialId));
            builder.HasOne(x => x.Credential)
                .WithMany(x => x.UserGroupPermissions)
                .HasForeignKey(x => x.CredentialId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
