/*
 * Maps ActivityHistory entries to Activities_History. Each row refers by id to a header, an
 * activity and an author, and holds a detail text plus a required timestamp and type. Deleting any
 * of the three referenced records deletes the matching history rows.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  public class ActivityHistoryConfiguration : IEntityTypeConfiguration<ActivityHistory>
  {
    public void Configure(EntityTypeBuilder<ActivityHistory> builder)
    {
      builder.ToTable("Activities_History");

      builder
        .Property(x => x.ActivityHeaderId)
        .HasColumnName("ActivityHeaderId")
      ;

      builder
        .Property(x => x.ActivityId)
        .HasColumnName("ActivityId")
      ;

      builder
        .Property(x => x.AuthorId)
        .HasColumnName("AuthorId")
      ;

      builder
        .Property(x => x.Detail)
        .HasColumnName("Detail")
      ;


      // Only Timestamp and Type are forced non-nullable here. The id and detail columns above keep
      // whatever nullability their property types give them.
      builder
        .Property(x => x.Timestamp)
        .HasColumnName("Timestamp")
        .IsRequired()
      ;

      builder
        .Property(x => x.Type)
        .HasColumnName("Type")
        .IsRequired()
      ;

      // None of these three relations names a collection in WithMany(), so activities, headers and
      // authors expose no history list. Cascade on each means removing the referenced row removes
      // its history.
      builder
        .HasOne(x => x.Activity)
        .WithMany()
        .HasForeignKey(x => x.ActivityId)
        .OnDelete(DeleteBehavior.Cascade)
      ;

      builder
        .HasOne(x => x.ActivityHeader)
        .WithMany()
        .HasForeignKey(x => x.ActivityHeaderId)
        .OnDelete(DeleteBehavior.Cascade)
      ;

      builder
        .HasOne(x => x.Author)
        .WithMany()
        .HasForeignKey(x => x.AuthorId)
        .OnDelete(DeleteBehavior.Cascade)
        ;
    }
  }
}
