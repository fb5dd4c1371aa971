/*
 * Maps roles to Authorization_Roles, keeps each role's Permissions strings in the PermissionsJson
 * column, and seeds one fixed role row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Auth.ValueObjects;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Authorization
{
    public class RoleConfiguration : IEntityTypeConfiguration<Role>
    {
        public void Configure(EntityTypeBuilder<Role> builder)
        {
            builder.ToTable("Authorization_Roles");

            builder.Property(x => x.DisplayName)
                .HasColumnName("DisplayName")
                .HasMaxLength(128);            
         
            builder.Property(x=>x.Permissions)
                .HasColumnName("PermissionsJson")
                .HasJsonConversion<string>();

            // HasData puts this row into migrations, so EF Core emits an update or insert in the
            // next migration whenever RootAccessRole.UntrackedValue changes.
            builder.HasData(RootAccessRole.UntrackedValue);
        }
    }
}
