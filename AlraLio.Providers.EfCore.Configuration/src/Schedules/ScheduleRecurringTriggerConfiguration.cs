/*
 * Configures nothing for recurring triggers, so EF Core conventions and any configuration of their
 * base types decide the mapping.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Schedules;

public class ScheduleRecurringTriggerConfiguration : IEntityTypeConfiguration<ScheduleRecurringTrigger>
{
    public void Configure(EntityTypeBuilder<ScheduleRecurringTrigger> builder)
    {
    }
}
