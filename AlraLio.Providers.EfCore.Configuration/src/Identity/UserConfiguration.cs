/*
 * Maps users to the Identity_Users table, makes email a unique alternate key, links users to their
 * group memberships and roles, and seeds the root user.
 */
namespace AlraLio.Providers.EfCore.Configuration.Identity;

using global::AlraLio.Domain.Auth.Entities;
using global::AlraLio.Domain.Identity.Entities;
using global::AlraLio.Domain.Identity.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class UserConfiguration : IEntityTypeConfiguration<User>
{
  public void Configure(EntityTypeBuilder<User> builder)
  {
    builder.ToTable("Identity_Users");

    //define alternate keys
    builder.HasAlternateKey(_ => _.Email);

    //apply configuration
    builder.Property(x => x.DisplayName).HasColumnName(nameof(User.DisplayName)).IsRequired().HasMaxLength(64);
    // Email also serves as the alternate key, so it must be non-null and unique across users,
    // within 128 characters.
    builder.Property(x => x.Email).HasColumnName(nameof(User.Email)).IsRequired().HasMaxLength(128);

    builder.HasMany(x => x.UserGroupMembership).WithOne(x => x.User);
    builder.HasMany(x => x.Roles).WithOne(x => x.User);




    //seeded data
    builder.HasData(RootUser.UntrackedValue);
  }
}
