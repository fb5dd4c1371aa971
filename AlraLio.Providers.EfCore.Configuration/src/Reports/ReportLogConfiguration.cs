/*
 * Maps report logs to Reports_ReportsLogs, with a required status and creation time and an
 * optional error message.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Reports
{
    public class ReportLogConfiguration: IEntityTypeConfiguration<ReportLog>
    {
        public void Configure(EntityTypeBuilder<ReportLog> builder)
        {
            builder.ToTable("Reports_ReportsLogs");
            builder.Property(x => x.Status).HasColumnName("Status").IsRequired();
            builder.Property(x => x.ErrorMessage).HasColumnName("ErrorMessage").IsRequired(false);
            builder.Property(x => x.CreatedAt).HasColumnName("CreatedAt").IsRequired();
            // Required, yet its column name comes from convention, unlike the explicitly named
            // columns above.
            builder.Property(x => x.FinishedAt).IsRequired();
        }
    }
}
