/*
 * Maps an HTTP request message to its own table and names every column explicitly. Authorization,
 * cookies, headers and query each go through a converter extension into a single column. The body
 * is an owned value whose two parts become prefixed columns of the same table. The link to the
 * parent activity through ActivityId is set up from the activity side in
 * HttpRequestsActivityConfiguration.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.Http;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Newtonsoft.Json;
using AlraLio.Engine.Http;
using AlraLio.Domain.Activities.Entities;

public class HttpRequestMessageConfiguration : IEntityTypeConfiguration<HttpRequestMessage>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<HttpRequestMessage> builder)
    {
        builder.ToTable("Activities_Http_HttpRequestMessages");

        builder.Property(x => x.ActivityId)
            .HasColumnName("ActivityId");

        builder.Property(x => x.Authorization)
            .HasColumnName("AuthorizationJson")
            .HasTypedJsonConversion<AuthorizationParameters>();

        // An owned type without a table of its own shares the owner's row, so a message gets
        // Body_Content and Body_MediaType columns rather than a separate body table.
        builder.OwnsOne(x => x.Body, body =>
        {
            body.Property(x => x.Content)
                .HasColumnName("Body_Content");

            body.Property(x => x.MediaType)
                .HasColumnName("Body_MediaType")
                .HasMaxLength(64);
        });

        builder.Property(x => x.Cookies)
            .HasColumnName("CookiesJson")
            .HasJsonConversion<string, string>();

        builder.Property(x => x.Headers)
            .HasColumnName("HeadersJson")
            .HasJsonConversion<string, IEnumerable<string>>();

        builder.Property(x => x.Method)
            .HasColumnName("Method");

        builder.Property(x => x.Query)
            .HasColumnName("QueryJson")
            .HasJsonConversion<string, string>();

        builder.Property(x => x.Timeout)
            .HasColumnName("Timeout");

        builder.Property(x => x.Url)
            .HasColumnName("Url")
            .HasMaxLength(1024);

        builder.Property(x => x.Description)
            .HasColumnName("Description")
            .HasMaxLength(1024);

        // The column is nullable, so a message can be stored without an expected status code.
        builder.Property(x => x.ExpectedResponseStatusCode)
            .HasColumnName("ExpectedResponseStatusCode")
            .IsRequired(false);
    }
}
