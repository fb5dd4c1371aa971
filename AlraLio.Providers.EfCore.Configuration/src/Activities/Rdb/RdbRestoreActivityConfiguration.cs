/*
 * Maps the restore activity's database name, backup file path and source PDB name to
 * length-limited non-Unicode columns prefixed Rdb_Restore_.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Rdb
{
    internal class RdbRestoreActivityConfiguration : IEntityTypeConfiguration<RdbRestoreActivity>
    {
        public void Configure(EntityTypeBuilder<RdbRestoreActivity> builder)
        {
            builder.Property(x => x.UseFixedDatabaseName)
                .HasColumnName($"Rdb_Restore_UseFixedDatabaseName");

            // 32 * 2 gives a 64-character limit.
            builder.Property(x => x.DatabaseName)
                .HasColumnName($"Rdb_Restore_DatabaseName")
                .IsUnicode(false)
                .HasMaxLength(32 * 2);

            // Paths longer than 260 characters won't fit this column.
            builder.Property(x => x.BackupFilePath)
                .HasColumnName($"Rdb_Restore_BackupFilePath")
                .IsUnicode(false)
                .HasMaxLength(260);
			
            // The source PDB name is capped at 30 characters.
            builder.Property(x => x.SourcePdbName)
                .HasColumnName($"Rdb_Restore_SourcePdbName")
                .IsUnicode(false)
                .HasMaxLength(30);
        }
    }
}
