/*
 * Adds the project-only columns to the shared export history table: four required flags and the
 * link to the exported graph project.
 */
namespace AlraLio.Providers.EfCore.Configuration.Export;

using global::AlraLio.Domain.Export.Project.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class ProjectExportHistoryConfiguration : IEntityTypeConfiguration<ProjectExportHistory>
{
  public void Configure(EntityTypeBuilder<ProjectExportHistory> builder)
  {
    // IsRequired makes each of these four flag columns non-nullable in the schema.
    builder.Property(x => x.WithTestCase).HasColumnName(nameof(ProjectExportHistory.WithTestCase)).IsRequired();
    builder.Property(x => x.MaskUserAndPassword).HasColumnName(nameof(ProjectExportHistory.MaskUserAndPassword)).IsRequired();
    builder.Property(x => x.MaskMock).HasColumnName(nameof(ProjectExportHistory.MaskMock)).IsRequired();
    builder.Property(x => x.MaskRequest).HasColumnName(nameof(ProjectExportHistory.MaskRequest)).IsRequired();

    // Each project export references one graph project through GraphProjectId, with no collection
    // on the project side.
    builder.HasOne(x => x.GraphProject).WithMany().HasForeignKey(x => x.GraphProjectId);
  }
}
