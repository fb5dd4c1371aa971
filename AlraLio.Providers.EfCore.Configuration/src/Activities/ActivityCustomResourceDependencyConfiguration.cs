/*
 * Adds the Required column for the Dependency subtype. It lives in the shared
 * Activities_CustomResources table that the base relationship configuration sets up.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  public class ActivityCustomResourceDependencyConfiguration : IEntityTypeConfiguration<ActivityResourceDependency>
  {
    public void Configure(EntityTypeBuilder<ActivityResourceDependency> builder)
    {
      builder
        .Property(x => x.Required)
        .HasColumnName("Required")
      ;
    }
  }
}
