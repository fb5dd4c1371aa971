/*
 * Adds the Alias column, capped at 64 characters, for the Provider subtype. It is stored in the
 * shared Activities_CustomResources table that the base type maps.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  public class ActivityCustomResourceProviderConfiguration : IEntityTypeConfiguration<ActivityResourceProvider>
  {
    public void Configure(EntityTypeBuilder<ActivityResourceProvider> builder)
    {
      builder
        .Property(x => x.Alias)
        .HasColumnName("Alias")
        .HasMaxLength(64)
      ;
    }
  }
}
