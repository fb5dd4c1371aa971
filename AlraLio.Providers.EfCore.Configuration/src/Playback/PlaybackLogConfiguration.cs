/*
 * Maps playback logs to Playback_Logs as a tree: each log has an optional parent, a root and a
 * hierarchy key. Each log also links to an activity and an execution request. The Status and Tests
 * value objects are owned, so their columns sit in the same table under Status_ and Tests_
 * prefixes. Several members are ignored, so they are neither saved nor loaded.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using AlraLio.Core.Domain.Identity;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Playback
{
    public class PlaybackLogConfiguration
        : IEntityTypeConfiguration<PlaybackLog>
    {
        public void Configure(EntityTypeBuilder<PlaybackLog> builder)
        {
            builder.ToTable("Playback_Logs");

            builder.Property(c => c.ParentId)
                .HasColumnName("ParentId")
                .IsRequired(false);

            builder.Property(c => c.RootId)
                .HasColumnName("RootId");

            // The hierarchy key is written as the bytes from GetBytes and read back through
            // HierarchyId.Parse. The column holds at most 128 bytes, and a row cannot be saved
            // without it.
            builder.Property(c => c.Hid)
                .HasColumnName("Hid")
                .HasMaxLength(128)
                .HasConversion<byte[]>(
                    write => write.GetBytes(),
                    read => HierarchyId.Parse(read))
                .IsRequired();
            // Restrict means a log that still has children, or is still used as a root, cannot be
            // deleted. Its child rows must be removed or re-pointed first, because the database
            // will not cascade the delete down the tree.
            builder.HasOne(x => x.Parent).WithMany(x => x.Children)
                .HasForeignKey(x => x.ParentId)
                .OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(x => x.Root).WithMany()
                .HasForeignKey(x => x.RootId)
                .OnDelete(DeleteBehavior.Restrict);


            // TimeElapsed, StartedAt and FinishedAt get no columns, so none of them survives a
            // round trip through the database.
            builder.Ignore(c => c.TimeElapsed);
            builder.Ignore(x => x.StartedAt);
            builder.Ignore(x => x.FinishedAt);

            builder.Property(c => c.ActivityId)
                .HasColumnName("ActivityId");
            builder.Property(c => c.ExecutionRequestId)
                .HasColumnName("ExecutionRequestId");
            builder.Property(x => x.Environment)
                .HasColumnName("EnvironmentJson")
                .HasJsonConversion<string, string>();
            // Required, but unlike the matching column on execution requests, this one has no
            // length limit and no non-Unicode setting.
            builder.Property(x => x.ServerName)
                .HasColumnName("ServerName")
                .IsRequired();
            builder.Property(x => x.Parameters)
                .HasColumnName("ParametersJson")
                .HasJsonConversion<string, string>();
            
            // Deleting an activity also deletes every log that points to it.
            builder.HasOne(x => x.Activity)
                .WithMany()
                .HasForeignKey(x => x.ActivityId)
                .OnDelete(DeleteBehavior.Cascade);
            
            // No OnDelete is given here, so EF Core's default applies: cascade if
            // ExecutionRequestId is non-nullable, otherwise the key is set to null on delete.
            builder.HasOne(x => x.ExecutionRequest).WithMany(a => a.PlaybackLogs)
                .HasForeignKey(x => x.ExecutionRequestId);
            
            builder.Property(x => x.ActivitySerializedSnapshot).HasColumnName("ActivitySerializedSnapshot").IsRequired(false);
            // The owned Status keeps only CurrentStatus, CurrentStep, TotalSteps, Stages and
            // Alerts. Progress, the timestamps and CurrentMessage are ignored, so they are lost
            // after a reload. Stages and Alerts each collapse into one converted column.
            builder.OwnsOne(x => x.Status, status =>
                {
                    status.Ignore(x => x.Progress);
                    status.Ignore(x => x.StartedAt);
                    status.Ignore(x => x.FinishedAt);
                    status.Ignore(x => x.CurrentMessage);
                    status.Property(x => x.CurrentStatus).HasColumnName("Status_CurrentStatus");
                    status.Property(x => x.CurrentStep).HasColumnName("Status_CurrentStep");
                    status.Property(x => x.TotalSteps).HasColumnName("Status_TotalSteps");
                    status.Property(x => x.Stages).HasColumnName("Status_StagesJson")
                        .HasJsonConversion<PlaybackLogStatusStage>();
                    status.Property(x => x.Alerts).HasColumnName("Status_AlertsJson").HasJsonConversion<PlaybackLogStatusAlert>();
                }
            );
            // The enum is stored by member name, so renaming a member of PlaybackLogResultFlag
            // breaks reading of existing rows.
            builder.Property(x => x.Result)
                .HasColumnName("Result")
                .HasConversion(new EnumToStringConverter<PlaybackLogResultFlag>());
            // The owned Tests stores an optional result by enum name and its items as one
            // converted column.
            builder.OwnsOne(x => x.Tests,
              tests =>
                {
                    tests.Property(x => x.Result).HasColumnName("Tests_Result").IsRequired(false)
                        .HasConversion(new EnumToStringConverter<PlaybackLogTestResultFlag>());
                    tests.Property(x => x.Items).HasColumnName("Tests_ItemsJson")
                        .HasJsonConversion<PlaybackLogTestResult>();
                });
        }
    }
}
