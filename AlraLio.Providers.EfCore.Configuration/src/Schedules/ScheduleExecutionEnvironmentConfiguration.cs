/*
 * Maps the link between a schedule and an environment to Schedules_Execution_Environments, storing
 * a required non-Unicode server name of up to 128 characters next to the two ids.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleExecutionEnvironmentConfiguration : IEntityTypeConfiguration<ScheduleExecutionEnvironment>
{
    public void Configure(EntityTypeBuilder<ScheduleExecutionEnvironment> builder)
    {
        builder.ToTable("Schedules_Execution_Environments");

        builder.Property(x => x.ServerName)
            .HasColumnName(nameof(ScheduleExecutionEnvironment.ServerName))
            .HasMaxLength(128)
            .IsRequired()
            .IsUnicode(false);

        builder.Property(x => x.EnvironmentId)
            .HasColumnName(nameof(ScheduleExecutionEnvironment.EnvironmentId));

        builder.Property(x => x.ScheduleId)
            .HasColumnName(nameof(ScheduleExecutionEnvironment.ScheduleId));

        // Restrict blocks deleting an Environment that rows here still reference. These rows are
        // removed only when their Schedule is deleted, which cascades from ScheduleConfiguration.
        builder.HasOne(x => x.Environment)
            .WithMany()
            .HasForeignKey(x => x.EnvironmentId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
