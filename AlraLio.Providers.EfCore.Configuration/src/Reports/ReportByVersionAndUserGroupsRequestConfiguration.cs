/*
 * Constrains report requests by version and user groups. No table name is set, so EF Core's naming
 * conventions apply.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Reports
{
    public class ReportByVersionAndUserGroupsRequestConfiguration: IEntityTypeConfiguration<ReportByVersionAndUserGroupsRequest> 
    {
        

        public void Configure(EntityTypeBuilder<ReportByVersionAndUserGroupsRequest> builder)
        {
            builder.Property(x => x.Version).HasMaxLength(16).IsRequired();
            // The group id collection is stored in one required column through the
            // HasJsonConversion extension.
            builder.Property(x => x.UserGroupsIds).HasJsonConversion().IsRequired();
        }
    }
}
