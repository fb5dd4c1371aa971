/*
 * Adds the environment-only columns to an export history row; the table and discriminator come
 * from the base export history mapping.
 */
namespace AlraLio.Providers.EfCore.Configuration.Export;

using global::AlraLio.Domain.Export.Environment.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class EnvironmentExportHistoryConfiguration : IEntityTypeConfiguration<EnvironmentExportHistory>
{
  public void Configure(EntityTypeBuilder<EnvironmentExportHistory> builder)
  {
    builder.Property(x => x.MockVariablesValues).HasColumnName(nameof(EnvironmentExportHistory.MockVariablesValues)).IsRequired();

    // Each such record points at one environment settings row, and WithMany() leaves no back
    // collection on the settings entity.
    builder.HasOne(x => x.EnvironmentSettings).WithMany().HasForeignKey(x => x.EnvironmentSettingsId);
  }
}
