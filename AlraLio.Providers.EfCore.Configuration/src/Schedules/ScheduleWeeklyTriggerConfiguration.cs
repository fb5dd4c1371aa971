/*
 * Requires the When and DaysOfWeek values of weekly triggers.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleWeeklyTriggerConfiguration : IEntityTypeConfiguration<ScheduleWeeklyTrigger>
{
    public void Configure(EntityTypeBuilder<ScheduleWeeklyTrigger> builder)
    {
        builder.Property(x => x.When).IsRequired();
        // DaysOfWeek goes through HasJsonConversion, so its stored form is whatever that converter
        // writes, and changing the converter changes how existing rows are read.
        builder.Property(x => x.DaysOfWeek).IsRequired().HasJsonConversion();
    }
}
