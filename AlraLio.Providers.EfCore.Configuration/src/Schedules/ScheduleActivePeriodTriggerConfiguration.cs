/*
 * Maps the active period of a ScheduleActivePeriodTrigger as an owned value, stored with its
 * trigger rather than as an entity of its own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleActivePeriodTriggerConfiguration : IEntityTypeConfiguration<ScheduleActivePeriodTrigger>
{
    public void Configure(EntityTypeBuilder<ScheduleActivePeriodTrigger> builder)
    {
        builder.OwnsOne(x => x.ActivePeriod, e =>
        {
            e.Property(x => x.StartAt).IsRequired();
            // EndAt may be null, which leaves the period open-ended.
            e.Property(x => x.EndAt).IsRequired(false);
        });
    }
}
