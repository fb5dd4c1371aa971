/*
 * Maps all credential kinds into one table, Credentials_Credentials, told apart by a discriminator
 * column that holds "GitRepository" or "Database". The subclass configurations add their own
 * prefixed columns to this same table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.GitRepository.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Credentials
{
    public class CredentialConfiguration : IEntityTypeConfiguration<Credential>
    {
        public void Configure(EntityTypeBuilder<Credential> builder)
        {
            builder.ToTable("Credentials_Credentials");
            // Two rows may share an Id only if their DeletedAt values differ.
            builder.HasIndex(x => new { x.Id, x.DeletedAt }).IsUnique();
            builder.Property(x => x.DisplayName).HasMaxLength(64).IsRequired();

            builder.HasDiscriminator()
                .HasValue<GitRepositoryCredential>("GitRepository")
                .HasValue<DatabaseCredential>("Database");
        }
    }
}
