/*
 * Names the Oracle-only columns of the provider credential table. Each column gets an Oracle_
 * prefix so it stays apart from the SqlServer_ columns that share the table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using IEntityTypeConfiguration = Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<AlraLio.Domain.Credentials.DatabaseCredentials.Entities.OracleProviderCredential>;

namespace AlraLio.Providers.EfCore.Configuration.Credentials.DatabaseCredentials
{
    /// <summary>
    /// The alias closes IEntityTypeConfiguration over OracleProviderCredential, which is why the
    /// class names the interface without a type argument.
    /// </summary>
    public class OracleProviderCredentialConfiguration : IEntityTypeConfiguration
    {
        public void Configure(EntityTypeBuilder<OracleProviderCredential> builder)
        {
            // No lengths or required flags are set here, so these columns take the size and
            // nullability that EF Core's conventions give their property types.
            builder.Property(x => x.ServiceName)
                .HasColumnName("Oracle_ServiceName");

            builder.Property(x => x.PluggableUsername)
                .HasColumnName("Oracle_PluggableUsername");

            builder.Property(x => x.PluggableName)
                .HasColumnName("Oracle_PluggableName");

            builder.Property(x => x.SysdbaUsername)
                .HasColumnName("Oracle_SysdbaUsername");

            builder.Property(x => x.SysdbaPassword)
                .HasColumnName("Oracle_SysdbaPassword");

            builder.Property(x => x.PluggableUserPassword)
                .HasColumnName("Oracle_PluggableUserPassword");

            builder.Property(x => x.PluggableUserPassword)
                .HasColumnName("Oracle_PluggableUserPassword");
        }
    }
}
