/*
 * Configures only the link from TestCaseUserGroupPermissions to its TestCase; no table name is set
 * here. The permission rows are deleted when their test case is deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Providers.EfCore.Configuration.TestCases
{
    /// <inheritdoc />
    public class TestCaseUserGroupPermissionsConfiguration : IEntityTypeConfiguration<TestCaseUserGroupPermissions>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<TestCaseUserGroupPermissions> builder)
        {
            builder.Property(x => x.TestCaseId).HasColumnName("TestCaseId");
            builder.HasOne(x => x.TestCase)
                .WithMany(x => x.UserGroupPermissions)
                .HasForeignKey(x => x.TestCaseId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
