/*
 * Maps provider-specific connection details to their own table,
 * Credentials_DatabaseProviderCredentials, as a hierarchy whose discriminator holds "Oracle" or
 * "SqlServer". Each row is the dependent side of the one-to-one link set up in
 * DatabaseCredentialConfiguration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Credentials.DatabaseCredentials
{    
    public class DatabaseProviderCredentialConfiguration : IEntityTypeConfiguration<DatabaseProviderCredential>
    {
        public void Configure(EntityTypeBuilder<DatabaseProviderCredential> builder)
        {

            builder.ToTable("Credentials_DatabaseProviderCredentials");

            // Server is capped at 255 characters and is not marked required.
            builder.Property(x => x.Server)                                                  
                .HasColumnName(nameof(DatabaseProviderCredential.Server))
                .HasMaxLength(255);
                        
            builder.HasDiscriminator()
                .HasValue<OracleProviderCredential>("Oracle")
                .HasValue<SqlServerProviderCredential>("SqlServer");
        }
    }
}
