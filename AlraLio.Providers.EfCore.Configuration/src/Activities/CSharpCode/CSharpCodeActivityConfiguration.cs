/*
 * Stores the C# code activity's script object as JSON in a single column.
 */
#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

#endregion

namespace AlraLio.Providers.EfCore.Configuration.Activities.CSharpCode;

internal class CSharpCodeActivityConfiguration : IEntityTypeConfiguration<CSharpCodeActivity>
{
    public void Configure(EntityTypeBuilder<CSharpCodeActivity> builder)
    {
        // The CSharpCode_ prefix matches the per-activity column naming used by the Cypress and
        // filter mappings.
        builder.Property(x => x.Script).HasColumnName("CSharpCode_ScriptJson").HasJsonConversion();
    }
}
