/*
 * Maps collection items to their own table, each linking one collection to one activity at a
 * position. Deleting a collection removes its items, but an activity cannot be deleted while an
 * item points to it.
 */
#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;

#endregion

namespace AlraLio.Providers.EfCore.Configuration.Activities.Grouping;

public class CollectionItemConfiguration : IEntityTypeConfiguration<CollectionItem>
{
    public void Configure(EntityTypeBuilder<CollectionItem> builder)
    {
        builder.ToTable("Activities_Grouping_CollectionItems");

        // Each position is used once per collection, e.g. a second item at Index 0 of the same
        // collection is rejected by the database.
        builder.HasIndex(x => new { x.CollectionId, x.Index }).IsUnique();
        builder.Property(x => x.ActivityId).HasColumnName("ActivityId");

        builder.Property(x => x.CollectionId).HasColumnName("CollectionId");

        builder.Property(x => x.Index).HasColumnName("Index");

        builder.HasOne(x => x.Collection).WithMany(x => x.Items).HasForeignKey(x => x.CollectionId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne(x => x.Activity).WithMany().HasForeignKey(x => x.ActivityId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
