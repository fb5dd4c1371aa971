/*
 * Maps the set-text action's Text to a column named SetText_Text.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
    internal class WinFormsSetTextActionConfiguration : IEntityTypeConfiguration<WinFormsSetTextAction>
    {
        public void Configure(EntityTypeBuilder<WinFormsSetTextAction> builder)
        {
            // Texts longer than 2048 characters won't fit this column.
            builder.Property(x => x.Text)
                .HasColumnName($"SetText_{nameof(WinFormsSetTextAction.Text)}")
                .HasMaxLength(2048);
        }
    }
}
