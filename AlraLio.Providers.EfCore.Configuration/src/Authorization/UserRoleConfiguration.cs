/*
 * Maps the join rows that link users to roles in Authorization_UserRoles and seeds the root user's
 * role links. Deleting either a role or a user removes its link rows through cascading foreign
 * keys.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Linq;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Providers.EfCore.Configuration.Authorization
{
    public class UserRoleConfiguration : IEntityTypeConfiguration<UserRole>
    {
        public void Configure(EntityTypeBuilder<UserRole> builder)
        {
            builder.ToTable("Authorization_UserRoles");

            builder.Property(x => x.RoleId)
                .HasColumnName("RoleId");

            builder.Property(x => x.UserId)
                .HasColumnName("UserId");

            // WithMany() without a navigation gives Role no collection of its user links; only
            // User exposes them, as Roles.
            builder.HasOne(x => x.Role)
                .WithMany()
                .HasForeignKey(x => x.RoleId)
                .OnDelete(DeleteBehavior.Cascade);

            builder.HasOne(x => x.User)
                .WithMany(x=>x.Roles)
                .HasForeignKey(x => x.UserId)
                .OnDelete(DeleteBehavior.Cascade);

            // These rows are inserted by migrations, so each RoleId and UserId must point at an
            // existing row or the foreign keys reject the insert.
            builder.HasData(RootUser.Roles.ToArray());
        }
    }
}
