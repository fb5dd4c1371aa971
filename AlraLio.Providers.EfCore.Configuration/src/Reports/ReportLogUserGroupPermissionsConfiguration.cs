/*
 * Links each report-log permission row to its report log through ReportLogId, under the collection
 * UserGroupPermissions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Reports
{
    public class ReportLogUserGroupPermissionsConfiguration: IEntityTypeConfiguration<ReportLogUserGroupPermissions>
    {
        public void Configure(EntityTypeBuilder<ReportLogUserGroupPermissions> builder)
        {
            builder.Property(x => x.ReportLogId).HasColumnName("ReportLogId");
            // Cascade means deleting a report log deletes all of its permission rows.
            builder.HasOne(x => x.ReportLog)
                .WithMany(x => x.UserGroupPermissions)
                .HasForeignKey(x => x.ReportLogId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
