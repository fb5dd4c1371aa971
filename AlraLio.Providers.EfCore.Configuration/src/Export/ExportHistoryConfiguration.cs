/*
 * Maps the whole export history hierarchy into the one table Exports_ExportHistories. Shared
 * columns are set here, and the environment and project configurations add their own subtype
 * columns to the same table.
 */
namespace AlraLio.Providers.EfCore.Configuration.Export;

using global::AlraLio.Domain.Export.Entities;
using global::AlraLio.Domain.Export.Environment.Entities;
using global::AlraLio.Domain.Export.Project.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class ExportHistoryConfiguration : IEntityTypeConfiguration<ExportHistory>
{
  public void Configure(EntityTypeBuilder<ExportHistory> builder)
  {
    builder.ToTable("Exports_ExportHistories");

    // ExportVersion is stored in a column named Version, not after the property, and is capped at
    // 16 characters.
    builder.Property(x => x.ExportVersion).HasColumnName("Version").HasMaxLength(16);
    builder.Property(x => x.Message).HasColumnName(nameof(ExportHistory.Message));
    builder.Property(x => x.FileName).HasColumnName(nameof(ExportHistory.FileName)).HasMaxLength(256);
    builder.Property(x => x.Status).HasColumnName(nameof(ExportHistory.Status)).IsRequired();
    builder.Property(x => x.AlreadyDownloaded).HasColumnName(nameof(ExportHistory.AlreadyDownloaded)).IsRequired();
    builder.Property(x => x.ExportedAt).HasColumnName(nameof(ExportHistory.ExportedAt));

    // Environment exports are saved with "Environment" and project exports with "Project"; EF Core
    // reads this column to choose which type to build for each row.
    builder.HasDiscriminator<string>("Discriminator")
      .HasValue<EnvironmentExportHistory>("Environment")
      .HasValue<ProjectExportHistory>("Project");
  }
}
