/*
 * Maps tags to Tags_Tags with Name capped at 64 characters. Name has no IsRequired call, so
 * whether it may be null follows the property's type by convention.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Tags;

public class TagConfiguration : IEntityTypeConfiguration<Tag>
{
    public void Configure(EntityTypeBuilder<Tag> builder)
    {
        builder.ToTable("Tags_Tags");

        builder.Property(x => x.Name)
            .HasColumnName(nameof(Tag.Name))
            .HasMaxLength(64);
    }
}
