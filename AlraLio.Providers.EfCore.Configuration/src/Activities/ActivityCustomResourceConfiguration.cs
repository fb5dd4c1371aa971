/*
 * Maps the ActivityResourceRelationship hierarchy onto the single Activities_CustomResources
 * table. Each row links one activity to one resource and carries a JSON meta column. A string
 * Discriminator column picks the subtype, and the two subtype configurations add their columns to
 * this same table.
 */
using AlraLio.Domain.Activities.Entities;
using AlraLio.Providers.EfCore.ValueConversions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  public class ActivityCustomResourceConfiguration : IEntityTypeConfiguration<ActivityResourceRelationship>
  {
    public void Configure(EntityTypeBuilder<ActivityResourceRelationship> builder)
    {
      builder.ToTable("Activities_CustomResources");

      builder
        .HasOne(x => x.Activity)
        .WithMany(x => x.CustomResources)
        .HasForeignKey(x => x.ActivityId)
      ;

      builder
        .HasOne(x => x.ActivityResource)
        .WithMany()
        .HasForeignKey(x => x.ActivityResourceId)
      ;

      builder
        .Property(x => x.Meta)
        .HasColumnName("MetaJson")
        .HasJsonConversion()
      ;

      // Rows are read back as ActivityResourceDependency or ActivityResourceProvider by the value
      // stored here. A new subtype needs its own HasValue entry.
      builder
        .HasDiscriminator<string>("Discriminator")
        .HasValue<ActivityResourceDependency>("Dependency")
        .HasValue<ActivityResourceProvider>("Provider")
      ;
    }
  }
}
