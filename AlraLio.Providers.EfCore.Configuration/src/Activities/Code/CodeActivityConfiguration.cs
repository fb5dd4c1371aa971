/*
 * Gives the code activity an entity configuration that applies no mapping rules, leaving the
 * entity to what EF Core infers.
 */
#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Code.Entities;

#endregion

namespace AlraLio.Providers.EfCore.Configuration.Activities.Code;

internal class CodeActivityConfiguration : IEntityTypeConfiguration<CodeActivity>
{
    public void Configure(EntityTypeBuilder<CodeActivity> builder)
    {
    }
}
