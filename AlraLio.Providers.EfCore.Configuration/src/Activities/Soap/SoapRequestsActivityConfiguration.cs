/*
 * Maps a SOAP requests activity onto two columns: the full request list as JSON and the behaviour
 * applied when a request fails.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Soap
{
    internal class SoapRequestsActivityConfiguration : IEntityTypeConfiguration<SoapRequestsActivity>
    {
        public void Configure(EntityTypeBuilder<SoapRequestsActivity> builder)
        {
            // nameof turns this column name into Soap_Requests_RequestsJson; all requests share
            // one JSON value, so they have no keys or rows of their own.
            builder.Property(x => x.Requests)
                .HasColumnName($"Soap_Requests_{nameof(SoapRequestsActivity.Requests)}Json")
                .HasTypedJsonConversion<ICollection<SoapRequest>>();

            // When the value is left unset, the database default makes a failed request resolve to
            // Error.
            builder.Property(x => x.OnRequestFail)
                .HasColumnName($"Soap_{nameof(SoapRequestsActivity)}_{nameof(SoapRequestsActivity.OnRequestFail)}")
                .HasDefaultValue(ActivityConditionalBehaviorBasic.Error);
        }
    }
}
