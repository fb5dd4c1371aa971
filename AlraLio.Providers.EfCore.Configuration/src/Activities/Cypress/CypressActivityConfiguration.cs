/*
 * Maps the Cypress activity's prefixed columns: repository source as required text, a bounded
 * local path, two JSON parameter columns and an optional Git credential link.
 */
#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.Domain.Activities.Cypress.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

#endregion

namespace AlraLio.Providers.EfCore.Configuration.Activities.Cypress;

internal class CypressActivityConfiguration : IEntityTypeConfiguration<CypressActivity>
{
    public void Configure(EntityTypeBuilder<CypressActivity> builder)
    {
        // Stored as text rather than a number, so the 64-character limit must fit the longest
        // converted value.
        builder.Property(x => x.RepositorySource)
            .HasColumnName("Cypress_RepositorySource")
            .HasMaxLength(64)
            .HasConversion<string>()
            .IsRequired();

        builder.Property(x => x.LocalPath).HasColumnName("Cypress_LocalPath").HasMaxLength(1024);

        builder.Property(x => x.Parameters).HasColumnName("Cypress_ParametersJson").HasJsonConversion().IsRequired();
        builder.Property(x => x.EnvironmentParams).HasColumnName("Cypress_EnvironmentParamsJson").HasJsonConversion();

        // Restrict makes deleting a credential fail while any activity references it; a null
        // foreign key means no credential.
        builder.HasOne(x => x.GitRepositoryCredential)
            .WithMany()
            .HasForeignKey(x => x.GitRepositoryCredentialId)
            .OnDelete(DeleteBehavior.Restrict)
            .IsRequired(false);
    }
}
