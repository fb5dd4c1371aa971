/*
 * Requires the When value of a one-time trigger and leaves the rest of its mapping to conventions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleOnceTriggerConfiguration : IEntityTypeConfiguration<ScheduleOnceTrigger>
{
    public void Configure(EntityTypeBuilder<ScheduleOnceTrigger> builder)
    {
        builder.Property(x => x.When).IsRequired();
    }
}
