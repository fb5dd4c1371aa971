/*
 * Adds the Form action's columns to the shared actions table. TargetName uses a "Form_" prefix and
 * is required, up to 256 characters.
 */
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
  internal class WinFormsFormActionConfiguration : IEntityTypeConfiguration<WinFormsFormAction>
  {
    public void Configure(EntityTypeBuilder<WinFormsFormAction> builder)
    {
      // The same column name is used for Behavior in the LeftClicks configuration, so both
      // subtypes share one column.
      builder
        .Property(x => x.Behavior)
        .HasColumnName("Behavior")
      ;

      builder
        .Property(x => x.TargetName)
        .HasColumnName("Form_TargetName")
        .IsRequired()
        .HasMaxLength(256)
      ;
    }
  }
}
