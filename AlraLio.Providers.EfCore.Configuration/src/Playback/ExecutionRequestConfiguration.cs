/*
 * Maps execution requests to the Playback_ExecutionRequests table. It sets column names and text
 * limits, stores Parameters and Environment each in one converted column, and links each request
 * to an optional user.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Playback
{
    public class ExecutionRequestConfiguration
        : IEntityTypeConfiguration<ExecutionRequest>
    {
        public void Configure(EntityTypeBuilder<ExecutionRequest> builder)
        {
            builder.ToTable("Playback_ExecutionRequests");
            
            // Required non-Unicode text of at most 128 characters; ActivitySerial below is also
            // non-Unicode but has no length limit.
            builder.Property(x => x.ServerName)
                .HasColumnName("ServerName")
                .IsRequired()
                .HasMaxLength(128)
                .IsUnicode(false);
            builder.Property(x => x.ActivitySerial)
                .HasColumnName("ActivitySerial")
                .IsUnicode(false);
            
            // Parameters and Environment each pass through the HasJsonConversion extension, so
            // each whole value is stored in a single column rather than in rows of its own.
            builder.Property(x => x.Parameters)
                .HasColumnName("ParametersJson")
                .HasJsonConversion<string, string>();
            builder.Property(x => x.Environment)
                .HasColumnName("EnvironmentJson")
                .HasJsonConversion<string, string>();
            
            builder.Property(x => x.UserId)
                .HasColumnName("UserId")
                .IsRequired(false);
            
            builder.Property(x => x.Status)
                .HasColumnName("Status");
            
            // Each user can have many requests, but the user side has no collection navigation. No
            // foreign key is named here, so EF Core's conventions choose it.
            builder.HasOne(x => x.User)
                .WithMany();

        }
    }
}
