/*
 * Maps the compare activity's settings onto Rdb_Compare_ columns, each taking its type and
 * nullability from EF conventions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Rdb
{
    internal class RdbCompareActivityConfiguration : IEntityTypeConfiguration<RdbCompareActivity>
    {
        public void Configure(EntityTypeBuilder<RdbCompareActivity> builder)
        {
            // The ignored fields are serialized as JSON into one column, so they have no child
            // table and can't be queried individually.
            builder.Property(x => x.FieldsToIgnore)
                .HasColumnName($"Rdb_Compare_FieldsToIgnoreJson")
                .HasJsonConversion();

            builder.Property(x => x.UseContext)
                .HasColumnName($"Rdb_Compare_UseContext");

            builder.Property(x => x.Query)
                .HasColumnName($"Rdb_Compare_Query");

            builder.Property(x => x.MockValue)
                .HasColumnName($"Rdb_Compare_MockValue");
        }
    }
}
