/*
 * Maps ActivityResource to Activities_Resources with an ASCII name, a Unicode display name and
 * description, and a JSON list of members. The owning header is optional, so a resource may exist
 * without one.
 */
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
  public class ActivityResourceConfiguration : IEntityTypeConfiguration<ActivityResource>
  {
    public void Configure(EntityTypeBuilder<ActivityResource> builder)
    {
      builder.ToTable("Activities_Resources");

      // A resource name can occur only once per header. For example, two resources named "db"
      // under the same header fail on save, while the same name under two different headers is
      // accepted.
      builder
        .HasIndex(x => new { x.Name, x.ActivityHeaderId })
        .IsUnique()
      ;

      // IsUnicode(false) stores the name as a non-Unicode string. Characters outside the
      // database's code page may not round-trip.
      builder
        .Property(x => x.Name)
        .HasColumnName("Name")
        .IsUnicode(false)
        .IsRequired()
        .HasMaxLength(128)
      ;

      builder
        .Property(x => x.DisplayName)
        .HasColumnName("DisplayName")
        .IsUnicode(true)
        .IsRequired()
        .HasMaxLength(128)
      ;

      builder
        .Property(x => x.Description)
        .HasColumnName("Description")
        .IsUnicode(true)
        .IsRequired(false)
        .HasMaxLength(2048)
      ;

      // The Members collection of ActivityResourceMember values is serialized into one MembersJson
      // text column rather than a child table.
      builder
        .Property(x => x.Members)
        .HasColumnName("MembersJson")
        .HasJsonConversion<ActivityResourceMember>()
      ;

      builder
        .Property(x => x.ActivityHeaderId)
        .HasColumnName("ActivityHeaderId")
        .IsRequired(false)
      ;

      // No OnDelete is set, so EF Core's default for an optional relation applies.
      builder
        .HasOne(x => x.ActivityHeader)
        .WithMany(x => x.Resources)
        .HasForeignKey(x => x.ActivityHeaderId)
      ;
    }
  }
}
