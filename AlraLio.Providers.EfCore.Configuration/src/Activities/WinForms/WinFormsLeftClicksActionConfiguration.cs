/*
 * Maps the LeftClicks action's Behavior to the "Behavior" column. The Form action maps to the same
 * name, so both subtypes share that column in Activities_WinForms_Actions.
 */
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
  internal class WinFormsLeftClicksActionConfiguration : IEntityTypeConfiguration<WinFormsLeftClicksAction>
  {
    public void Configure(EntityTypeBuilder<WinFormsLeftClicksAction> builder)
    {
      builder
        .Property(x => x.Behavior)
        .HasColumnName("Behavior")
      ;
    }
  }
}
