/*
 * Maps ActivityTag as the join row between an activity header and a tag in Activities_Tags. This
 * gives headers and tags a many-to-many link.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  internal class ActivityTagConfiguration : IEntityTypeConfiguration<ActivityTag>
  {
    public void Configure(EntityTypeBuilder<ActivityTag> builder)
    {
      builder.ToTable("Activities_Tags");

      // A header can carry each tag only once. Inserting the same (ActivityHeaderId, TagId) pair
      // twice fails on save.
      builder
        .HasIndex(x => new { x.ActivityHeaderId, x.TagId })
        .IsUnique()
      ;

      builder
        .Property(x => x.ActivityHeaderId)
        .HasColumnName("ActivityHeaderId")
      ;

      builder
        .Property(x => x.TagId)
        .HasColumnName("TagId")
      ;

      builder
        .HasOne(x => x.ActivityHeader)
        .WithMany(x => x.Tags)
        .HasForeignKey(x => x.ActivityHeaderId)
        .OnDelete(DeleteBehavior.Cascade)
      ;

      // Tag exposes no collection back to these rows. The cascade means deleting a tag strips it
      // from every header, and the relation above does the same for a deleted header.
      builder
        .HasOne(x => x.Tag)
        .WithMany()
        .HasForeignKey(x => x.TagId)
        .OnDelete(DeleteBehavior.Cascade)
      ;
    }
  }
}
