/*
 * Maps the two directory paths of a directory comparison to required columns of at most 260
 * characters, plus a subdirectory flag and an optional file search pattern.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.IO.Entities;

internal class DirectoryCompareActivityConfiguration : IEntityTypeConfiguration<DirectoryCompareActivity>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<DirectoryCompareActivity> builder)
    {
        // FileCompareActivityConfiguration uses the same column names, IO_Path1 and IO_Path2, for
        // its two file paths.
        builder.Property(x => x.LeftDirectoryPath)
            .HasColumnName("IO_Path1")
            .IsRequired()
            .HasMaxLength(260);

        builder.Property(x => x.RightDirectoryPath)
            .HasColumnName("IO_Path2")
            .IsRequired()
            .HasMaxLength(260);

        // A row inserted without a value gets false from the database default.
        builder.Property(x => x.WithSubDirectories)
            .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
            .IsRequired()
            .HasDefaultValue(false);

        builder.Property(x => x.FileSearchPattern)
            .HasColumnName("IO_DirectoryCompare_FileSearchPattern");
    }
}
