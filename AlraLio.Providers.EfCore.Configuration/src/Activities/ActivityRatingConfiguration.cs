/*
 * Maps ActivityRating to Activities_Ratings, with a required rating value and a required header
 * id. Each rating belongs to exactly one activity header.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  internal class ActivityRatingConfiguration : IEntityTypeConfiguration<ActivityRating>
  {
    public void Configure(EntityTypeBuilder<ActivityRating> builder)
    {
      builder.ToTable("Activities_Ratings");

      builder
        .Property(x => x.RatingValue)
        .HasColumnName("RatingValue")
        .IsRequired()
      ;

      // ActivityHeaderConfiguration declares the same header-to-ratings relation with this foreign
      // key, and EF merges the two. The cascade below then deletes a header's ratings along with
      // it.
      builder
        .Property(x => x.ActivityHeaderId)
        .HasColumnName("ActivityHeaderId")
        .IsRequired()
      ;

      //Ratings => one activity header -> many ratings
      builder
        .HasOne(x => x.ActivityHeader)
        .WithMany(x => x.Ratings)
        .HasForeignKey(x => x.ActivityHeaderId)
        .OnDelete(DeleteBehavior.Cascade)
      ;
    }
  }
}
