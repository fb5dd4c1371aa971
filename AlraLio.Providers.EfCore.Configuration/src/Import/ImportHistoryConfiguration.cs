/*
 * Maps import history records to Import_ImportHistories, keeping the external activity id and a
 * link to the activity the import created.
 */
namespace AlraLio.Providers.EfCore.Configuration.Import;

using global::AlraLio.Domain.Import.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class ImportHistoryConfiguration : IEntityTypeConfiguration<ImportHistory>
{
  public void Configure(EntityTypeBuilder<ImportHistory> builder)
  {
    builder.ToTable("Import_ImportHistories");

    builder.Property(x => x.ExternalActivityId).HasColumnName(nameof(ImportHistory.ExternalActivityId));

    // The generated activity keeps no collection of its imports.
    builder.HasOne(x => x.GeneratedActivity)
           .WithMany()
           .HasForeignKey(x => x.GeneratedActivityId);
  }
}
