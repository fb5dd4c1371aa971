/*
 * Maps report requests to Reports_ReportsRequests. Display name, token, status and timestamps are
 * required, recipients and permitted groups are stored in converted columns, and each request
 * links one-to-one with a report log.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Reports
{
    public class ReportRequestConfiguration: IEntityTypeConfiguration<ReportRequest>
    {
        public void Configure(EntityTypeBuilder<ReportRequest> builder)
        {
            builder.ToTable("Reports_ReportsRequests");
            
            builder.Property(x => x.RequestedByUserDisplayName).HasMaxLength(256).IsRequired();
            builder.Property(x => x.AuthToken).IsRequired();
            
            builder.Property(x => x.Status).IsRequired();
            
            builder.Property(x => x.SendTo).HasJsonConversion();
            builder.Property(x => x.PermissionedUserGroupsIds).HasJsonConversion();
            
            // The foreign key ReportLogId sits on the request and is optional, so a request can be
            // saved with no log. Deleting the report log deletes the request pointing to it. The
            // report log configuration does not set this relationship up a second time.
            builder.HasOne(x => x.ReportLog) 
                .WithOne(x => x.ReportRequest)
                .HasForeignKey<ReportRequest>(x => x.ReportLogId)
                .IsRequired(false)
                .OnDelete(DeleteBehavior.Cascade);
            
            builder.Property(x => x.CreatedAt).IsRequired();
            builder.Property(x => x.FinishedAt).IsRequired();
        }
    }
}
