/*
 * Maps environments to Environments_Environments, with a required display name and work directory.
 * The Custom values are stored in one CustomJson column, and each environment may be linked to one
 * database credential.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Environments
{
    public class EnvironmentSettingsConfiguration : IEntityTypeConfiguration<EnvironmentSettings>
    {
        public void Configure(EntityTypeBuilder<EnvironmentSettings> builder)
        {    
            builder.ToTable("Environments_Environments");            

            builder.Property(x=>x.DisplayName)
                .HasColumnName(nameof(EnvironmentSettings.DisplayName))
                .HasMaxLength(64)
                .IsRequired();

            builder.Property(x=>x.WorkDirectory)
                 .HasColumnName(nameof(EnvironmentSettings.WorkDirectory))
                .HasMaxLength(512)
                .IsRequired();

            // Unlike the list mappings elsewhere, HasJsonConversion is called here with two string
            // type arguments.
            builder.Property(x=>x.Custom)
                .HasColumnName("CustomJson")
                .HasJsonConversion<string, string>();
            
            // The link is optional, so DatabaseCredentialId may be null. Restrict blocks deleting
            // a credential that any environment still uses, and WithMany() gives the credential no
            // collection of its environments.
            builder.HasOne(x => x.DatabaseCredential)
                .WithMany()
                .HasForeignKey(x => x.DatabaseCredentialId)
                .OnDelete(DeleteBehavior.Restrict)
                .IsRequired(false);
        }
    }
}
