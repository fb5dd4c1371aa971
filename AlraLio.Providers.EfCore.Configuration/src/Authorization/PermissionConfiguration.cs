/*
 * Maps permissions to Authorization_Permissions. Name is a required non-Unicode column of at most
 * 64 characters, while Label is optional display text of up to 128 characters that may be left
 * null.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Auth.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Authorization
{
    public class PermissionConfiguration : IEntityTypeConfiguration<Permission>
    {
        public void Configure(EntityTypeBuilder<Permission> builder)
        {
            builder.ToTable("Authorization_Permissions");

            builder.Property(x=>x.Label)
                .HasColumnName(nameof(Permission.Label))
                .IsRequired(false)
                .HasMaxLength(128);            

            builder.Property(x=>x.Name)
                .HasColumnName(nameof(Permission.Name))
                .IsRequired(true)
                .IsUnicode(false)
                .HasMaxLength(64);             
        }
    }
}
