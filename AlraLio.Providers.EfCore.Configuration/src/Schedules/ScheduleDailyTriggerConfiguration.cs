/*
 * Marks the When and Interval values of daily triggers as required; with no ToTable call, the
 * table for them is not chosen here.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleDailyTriggerConfiguration : IEntityTypeConfiguration<ScheduleDailyTrigger>
{
    public void Configure(EntityTypeBuilder<ScheduleDailyTrigger> builder)
    {
        builder.Property(x => x.When).IsRequired();
        builder.Property(x => x.Interval).IsRequired();
    }
}
