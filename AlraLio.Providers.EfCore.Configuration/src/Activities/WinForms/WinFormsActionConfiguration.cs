/*
 * Maps the WinFormsAction hierarchy to the single Activities_WinForms_Actions table. Each row is
 * one step of a script activity, ordered by SortKey, with its code stored as JSON. The subtype
 * configurations add their own columns to this table.
 */
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
  internal class WinFormsActionConfiguration : IEntityTypeConfiguration<WinFormsAction>
  {
    public void Configure(EntityTypeBuilder<WinFormsAction> builder)
    {
      builder.ToTable("Activities_WinForms_Actions");

      // SortKey must be unique within one script activity. Two actions with SortKey 1 in the same
      // script fail on save, but the same key in different scripts is allowed.
      builder
        .HasIndex(x => new { x.WinFormsScriptActivityId, x.SortKey })
        .IsUnique()
      ;

      builder
        .Property(x => x.SortKey)
        .HasColumnName("SortKey")
      ;

      builder
        .Property(x => x.Code)
        .HasColumnName("CodeJson")
        .HasJsonConversion<WinFormsActionCode>(null)
      ;

      // Deleting a script activity deletes all of its actions.
      builder
        .HasOne(x => x.WinFormsScriptActivity)
        .WithMany(y => y.Actions)
        .HasForeignKey(x => x.WinFormsScriptActivityId)
        .OnDelete(DeleteBehavior.Cascade)
      ;

      // With no arguments, HasDiscriminator uses EF's default string discriminator column. The
      // listed names are what gets stored, and each new action subtype needs its own entry.
      builder
        .HasDiscriminator()
        .HasValue<WinFormsFormAction>("Form")
        .HasValue<WinFormsLeftClicksAction>("LeftClicks")
        .HasValue<WinFormsMessageBoxAction>("MessageBox")
        .HasValue<WinFormsSetTextAction>("SetText")
        .HasValue<WinFormsTimeoutAction>("Timeout")
      ;
    }
  }
}
