/*
 * Adds the database-credential column to the shared credential table and ties each database
 * credential to one provider-specific row held in its own table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using IEntityTypeConfiguration = Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential>;

namespace AlraLio.Providers.EfCore.Configuration.Credentials.DatabaseCredentials
{
    /// <summary>
    /// The alias at the top closes IEntityTypeConfiguration over DatabaseCredential, so the class
    /// names it without a type argument.
    /// </summary>
    public class DatabaseCredentialConfiguration : IEntityTypeConfiguration
    {
        public void Configure(EntityTypeBuilder<DatabaseCredential> builder)
        {
            builder.Property(x => x.Provider)
                .HasColumnName("Database_DbType");

            // The foreign key sits on DatabaseProviderCredential, and deleting the credential
            // deletes its provider row with it.
            builder.HasOne(x=>x.ProviderCredential)
                .WithOne(x=>x.DatabaseCredential)
                .HasForeignKey<DatabaseProviderCredential>(x=>x.DatabaseCredentialId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
