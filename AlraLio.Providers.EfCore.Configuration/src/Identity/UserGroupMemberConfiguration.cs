/*
 * Maps the join between users and user groups to Identity_UserGroupMember, one row per user in a
 * group, with that member's roles stored on the row. Deleting either the user or the group removes
 * the membership, and the root user's memberships are seeded.
 */
namespace AlraLio.Providers.EfCore.Configuration.Identity;

using global::System.Linq;

using global::AlraLio.Domain.Identity.Entities;
using global::AlraLio.Domain.Identity.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class UserGroupMemberConfiguration : IEntityTypeConfiguration<UserGroupMember>
{
  public void Configure(EntityTypeBuilder<UserGroupMember> builder)
  {
    //table
    builder.ToTable("Identity_UserGroupMember");

    //defined indexes
    builder.HasIndex(m => new { m.UserGroupId, m.UserId }).IsUnique();

    //discard aux properties
    builder.Ignore(x => x.Permissions);

    //columns
    builder.Property(x => x.Roles).HasColumnName(nameof(UserGroupMember.Roles));
    builder.Property(x => x.UserGroupId).HasColumnName(nameof(UserGroupMember.UserGroupId));
    builder.Property(x => x.UserId).HasColumnName(nameof(UserGroupMember.UserId));

    //foreign keys
    builder.HasOne(x => x.UserGroup).WithMany(x => x.Members).HasForeignKey(x => x.UserGroupId).OnDelete(DeleteBehavior.Cascade);
    // Both sides cascade, so a membership row never outlives its user or its group.
    builder.HasOne(x => x.User).WithMany(x => x.UserGroupMembership).HasForeignKey(x => x.UserId).OnDelete(DeleteBehavior.Cascade);

    //seeded data
    builder.HasData(RootUser.UserGroupMembership.ToArray());
  }
}
