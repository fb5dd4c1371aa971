/*
 * Declares an EF Core configuration for StartRmHostFixedActivity that adds no mapping of its own,
 * leaving its setup to conventions.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.Grouping;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class StartRmHostFixedActivityConfiguration : IEntityTypeConfiguration<StartRmHostFixedActivity>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<StartRmHostFixedActivity> builder)
    {
    }
}
