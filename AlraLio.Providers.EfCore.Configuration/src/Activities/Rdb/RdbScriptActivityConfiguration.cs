/*
 * Maps the script activity's script text, connection choice, zero-affected-rows behaviour and
 * environment variable settings onto Rdb_Script_ columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Rdb
{
    internal class RdbScriptActivityConfiguration : IEntityTypeConfiguration<RdbScriptActivity>
    {
        public void Configure(EntityTypeBuilder<RdbScriptActivity> builder)
        {
            // No length is set, so the script uses the provider's default unbounded string column.
            builder.Property(x => x.Script)
                .HasColumnName($"Rdb_Script_Script");
            
            builder.Property(x => x.UseContextConnection)
                .HasColumnName($"Rdb_Script_UseContextConnection");

            builder.Property(x => x.OnZeroOrLessAffectedRowsBehavior)
                .HasColumnName($"Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

            builder.Property(x => x.UseEnvironmentVariable)
                .HasColumnName($"Rdb_Script_UseEnvironmentVariable");

            // Only the variable name is length-limited, to 64 characters.
            builder.Property(x => x.EnvironmentVariableName)
                .HasColumnName($"Rdb_Script_EnvironmentVariableName")
                .HasMaxLength(64);
        }
    }
}
