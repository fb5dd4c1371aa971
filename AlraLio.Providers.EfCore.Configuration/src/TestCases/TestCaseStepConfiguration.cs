/*
 * Maps TestCaseStep to TestCases_TestCaseSteps with a required order number and description. Each
 * step belongs to one TestCase through TestCaseId, and the steps are deleted together with their
 * test case.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Providers.EfCore.Configuration.TestCases
{
    public class TestCaseStepConfiguration : IEntityTypeConfiguration<TestCaseStep>
    {
        public void Configure(EntityTypeBuilder<TestCaseStep> builder)
        {
            builder.ToTable("TestCases_TestCaseSteps");
            builder.Property(x => x.Order).HasColumnName("Order").IsRequired();
            builder.Property(x => x.Description).HasColumnName("Description").IsRequired().HasMaxLength(1024);
            builder.Property(x => x.TestCaseId).HasColumnName("TestCaseId");
            // Cascade means that deleting a test case also deletes all of its steps.
            builder.HasOne(x => x.TestCase)
                .WithMany(x => x.Steps)
                .HasForeignKey(x => x.TestCaseId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
