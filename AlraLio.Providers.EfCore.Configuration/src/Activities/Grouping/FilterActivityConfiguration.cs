/*
 * Maps the filter activity, keeping its Result out of the database and storing the owned
 * Parameters as five JSON columns, one per criteria list.
 */
#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Grouping.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

#endregion

namespace AlraLio.Providers.EfCore.Configuration.Activities.Grouping;

public class FilterActivityConfiguration : IEntityTypeConfiguration<FilterActivity>
{
    public void Configure(EntityTypeBuilder<FilterActivity> builder)
    {
        // Ignored, so no column exists for Result and its value is neither saved nor loaded.
        builder.Ignore(x => x.Result);

        // As an owned type, the parameters live in columns of the filter activity's table, hence
        // the Grouping_Filter_ prefix.
        builder.OwnsOne(x => x.Parameters, e => 
        {
            e.Property(x => x.DisplayNameIn).HasColumnName("Grouping_Filter_DisplayNameInJson").HasJsonConversion();
            e.Property(x => x.TypeIn).HasColumnName("Grouping_Filter_TypeInJson").HasJsonConversion();
            e.Property(x => x.IdIn).HasColumnName("Grouping_Filter_IdInJson").HasJsonConversion();
            e.Property(x => x.IdNotIn).HasColumnName("Grouping_Filter_IdNotInJson").HasJsonConversion();
            e.Property(x => x.TagIdIn).HasColumnName("Grouping_Filter_TagIdInJson").HasJsonConversion();
        });
    }
}
