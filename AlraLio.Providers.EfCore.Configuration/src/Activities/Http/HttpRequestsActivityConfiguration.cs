/*
 * Maps the failure behavior of an HTTP requests activity to a required column and makes the
 * activity own its request messages through their ActivityId key.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Http.Entities;

internal class HttpRequestsActivityConfiguration : IEntityTypeConfiguration<HttpRequestsActivity>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<HttpRequestsActivity> builder)
    {
        // Rows without a stored value fall back to Error when a request fails.
        builder.Property(x => x.OnRequestFail)
            .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
            .HasDefaultValue(Domain.Activities.ValueObjects.ActivityConditionalBehaviorBasic.Error)
            .IsRequired();

        // Because this link cascades, deleting the activity deletes its request messages as well.
        builder.HasMany(x => x.Requests)
            .WithOne(x => x.Activity)
            .HasForeignKey(x => x.ActivityId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
