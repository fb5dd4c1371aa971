/*
 * Maps the left and right file paths of a file comparison to the required columns IO_Path1 and
 * IO_Path2, each limited to 260 characters.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.IO.Entities;

internal class FileCompareActivityConfiguration : IEntityTypeConfiguration<FileCompareActivity>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<FileCompareActivity> builder)
    {
        // The limit of 260 matches the classic Windows MAX_PATH length.
        builder.Property(x => x.LeftFilePath)
            .HasColumnName("IO_Path1")
            .IsRequired()
            .HasMaxLength(260);

        builder.Property(x => x.RightFilePath)
            .HasColumnName("IO_Path2")
            .IsRequired()
            .HasMaxLength(260);
    }
}
