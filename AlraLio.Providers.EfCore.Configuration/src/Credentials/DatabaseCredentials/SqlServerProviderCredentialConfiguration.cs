/*
 * Names the SQL Server-only columns of the provider credential table with a SqlServer_ prefix,
 * next to the Oracle_ columns in the same table. Lengths and nullability come from EF Core
 * conventions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using IEntityTypeConfiguration = Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<AlraLio.Domain.Credentials.DatabaseCredentials.Entities.SqlServerProviderCredential>;

namespace AlraLio.Providers.EfCore.Configuration.Credentials.DatabaseCredentials
{
    /// <summary>
    /// The alias closes the interface over SqlServerProviderCredential.
    /// </summary>
    public class SqlServerProviderCredentialConfiguration : IEntityTypeConfiguration
    {
        public void Configure(EntityTypeBuilder<SqlServerProviderCredential> builder)
        {
            builder.Property(x=>x.DatabaseName)
                .HasColumnName("SqlServer_DatabaseName");
            builder.Property(x=>x.Username)
                .HasColumnName("SqlServer_Username");
            builder.Property(x=>x.Password)
                .HasColumnName("SqlServer_Password");
        }
    }
}
