/*
 * Maps the one-to-many link from a CollectionActivity to its Items, where each item points back
 * through its Collection navigation and CollectionId foreign key.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.Grouping;
using AlraLio.Domain.Activities.Grouping.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class CollectionActivityConfiguration : IEntityTypeConfiguration<CollectionActivity>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<CollectionActivity> builder)
    {
        builder.HasMany(x => x.Items)
            .WithOne(x => x.Collection)
            .HasForeignKey(x => x.CollectionId);
    }
}
