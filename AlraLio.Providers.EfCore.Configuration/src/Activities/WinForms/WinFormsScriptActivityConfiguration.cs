/*
 * Maps a WinForms script activity's timeout timers and CPU and memory modifiers to JSON columns
 * and links it to its ordered child actions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
    internal class WinFormsScriptActivityConfiguration : IEntityTypeConfiguration<WinFormsScriptActivity>
    {
        public void Configure(EntityTypeBuilder<WinFormsScriptActivity> builder)
        {
            // Each of these four settings is serialized whole into one JSON column, so changing a
            // field inside one rewrites that entire column value.
            builder.Property(x => x.TimeBetweenActionsTimeoutTimer)
                .HasColumnName($"WinForms_ActionsTimeoutTimerJson")
                .HasJsonConversion();

            builder.Property(x => x.TimeBetweenWindowsTimeoutTimer)
                .HasColumnName($"WinForms_WindowsTimeoutTimerJson")
                .HasJsonConversion();

            builder.Property(x => x.CpuUsageModifier)
                .HasColumnName($"WinForms_CpuUsageModifierJson")
                .HasJsonConversion();

            builder.Property(x => x.MemoryUsageModifier)
                .HasColumnName($"WinForms_MemoryUsageMidifierJson")
                .HasJsonConversion();

            // No delete behaviour is set, so EF's convention applies: cascade when
            // WinFormsScriptActivityId is required, set-null when it is nullable.
            builder.HasMany(x => x.Actions)
                .WithOne(x => x.WinFormsScriptActivity)
                .HasForeignKey(x => x.WinFormsScriptActivityId);
        }
    }
}
