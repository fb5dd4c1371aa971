/*
 * Maps a message box action onto a Behavior column and a JSON column that holds the whole message
 * box definition.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
    internal class WinFormsMessageBoxActionConfiguration : IEntityTypeConfiguration<WinFormsMessageBoxAction>
    {
        public void Configure(EntityTypeBuilder<WinFormsMessageBoxAction> builder)
        {
            builder.Property(x => x.Behavior)
                .HasColumnName(nameof(WinFormsMessageBoxAction.Behavior));

            // The column resolves to MessageBox_MessageBoxJson; the message box is stored only as
            // JSON, not as an entity.
            builder.Property(x => x.MessageBox)
                .HasColumnName($"{nameof(WinFormsMessageBoxAction.MessageBox)}_MessageBoxJson")
                .HasJsonConversion();
        }
    }
}
