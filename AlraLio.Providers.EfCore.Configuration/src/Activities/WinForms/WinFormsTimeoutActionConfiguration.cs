/*
 * Maps the timeout action's Timeout property to an unprefixed column named Timeout, with type and
 * nullability left to EF conventions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
    public class WinFormsTimeoutActionConfiguration : IEntityTypeConfiguration<WinFormsTimeoutAction>
    {
        public void Configure(EntityTypeBuilder<WinFormsTimeoutAction> builder)
        {
            builder.Property(x => x.Timeout)
                .HasColumnName($"{nameof(WinFormsTimeoutAction.Timeout)}");
        }
    }
}
