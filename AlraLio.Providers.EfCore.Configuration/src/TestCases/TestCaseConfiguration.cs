/*
 * Maps TestCase to TestCases_TestCases with required text columns and their length limits, and
 * stores Criticality as its enum name. An optional one-to-one link to an ActivityHeader has its
 * foreign key on the test case. A unique index on that key lets each header belong to at most one
 * test case, and deleting a header is restricted rather than cascaded.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Domain.TestCases.ValueObjects;

namespace AlraLio.Providers.EfCore.Configuration.TestCases
{
    public class TestCaseConfiguration : IEntityTypeConfiguration<TestCase>
    {
        public void Configure(EntityTypeBuilder<TestCase> builder)
        {
            builder.ToTable("TestCases_TestCases");
            builder.HasIndex(m => m.ActivityHeaderId).IsUnique();
            builder.Property(x => x.Name).HasColumnName("Name").IsRequired().HasMaxLength(256);
            builder.Property(x => x.Description).HasColumnName("Description").IsRequired()
                .HasMaxLength(512);
            // The enum is saved as its member name, so every name must fit within 32 characters.
            builder.Property(x => x.Criticality).HasColumnName("Criticality").HasConversion(new EnumToStringConverter<Criticality>()).IsRequired()
                .HasMaxLength(32);
            builder.Property(x => x.PreConditions).HasColumnName("PreConditions").IsRequired().HasMaxLength(1024);
            builder.Property(x => x.Result).HasColumnName("Result").IsRequired().HasMaxLength(1024);
            builder.Property(x => x.ActivityHeaderId).HasColumnName("ActivityHeaderId").IsRequired(false);
            // With Restrict, deleting an ActivityHeader that still has a linked test case fails
            // instead of removing or orphaning that test case.
            builder.HasOne(x => x.ActivityHeader)
                .WithOne(x => x.TestCase)
                .HasForeignKey<TestCase>(x => x.ActivityHeaderId).OnDelete(DeleteBehavior.Restrict);
        }
    }

}
