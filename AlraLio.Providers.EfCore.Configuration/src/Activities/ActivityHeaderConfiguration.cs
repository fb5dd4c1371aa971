/*
 * Maps ActivityHeader to Activities_Headers with a required display name of at most 512
 * characters. It declares the header's relations to its versions, tags, ratings and a single test
 * case, while the tag and rating configurations add cascade rules for the same relations.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  public class ActivityHeaderConfiguration : IEntityTypeConfiguration<ActivityHeader>
  {
    public void Configure(EntityTypeBuilder<ActivityHeader> builder)
    {
      builder.ToTable("Activities_Headers");

      builder
        .Property(x => x.DisplayName)
        .HasColumnName("DisplayName")
        .HasMaxLength(512)
        .IsRequired()
      ;

      //Versions => one Header -> many Activity (Build Versions)
      builder
        .HasMany(x => x.Versions)
        .WithOne(x => x.ActivityHeader)
      ;

      //Tags => many Header -> many Tags
      builder
        .HasMany(x => x.Tags)
        .WithOne(x => x.ActivityHeader)
      ;

      //Ratings => one header -> many ratings
      builder
        .HasMany(x => x.Ratings)
        .WithOne(x => x.ActivityHeader)
        .HasForeignKey(x => x.ActivityHeaderId)
      ;

      // This is one-to-one with the foreign key on the TestCase side. The test-case row holds
      // ActivityHeaderId and the header table has no column for the test case.
      builder
        .HasOne(x => x.TestCase)
        .WithOne(x => x.ActivityHeader)
        .HasForeignKey<TestCase>(x => x.ActivityHeaderId)
      ;
    }
  }
}
