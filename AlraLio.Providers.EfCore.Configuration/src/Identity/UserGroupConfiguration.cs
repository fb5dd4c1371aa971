/*
 * Maps user groups to Identity_Groups as a tree. Each group references its parent, its root and a
 * root branch, and also stores a hierarchy id as bytes. Mail addresses are kept in one JSON
 * column, and the all-users group is seeded.
 */
namespace AlraLio.Providers.EfCore.Configuration.Identity;

using global::System;
using global::System.Linq;

using global::AlraLio.Core.Domain.Identity;
using global::AlraLio.Domain.Identity.Entities;
using global::AlraLio.Domain.Identity.ValueObjects;
using global::AlraLio.Providers.EfCore.ValueConversions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class UserGroupConfiguration : IEntityTypeConfiguration<UserGroup>
{
  public void Configure(EntityTypeBuilder<UserGroup> builder)
  {
    builder.ToTable("Identity_Groups");

    builder.Property(x => x.Description).HasColumnName(nameof(UserGroup.Description)).IsRequired().HasMaxLength(256);
    builder.Property(x => x.DisplayName).HasColumnName(nameof(UserGroup.DisplayName)).IsRequired().HasMaxLength(64);

    // The hierarchy id is written as its byte form and rebuilt with HierarchyId.Parse on read,
    // with at most 128 bytes per value.
    builder.Property(x => x.Hid)
           .HasColumnName(nameof(UserGroup.Hid))
           .IsRequired()
           .HasMaxLength(128)
           .HasConversion(write => write.GetBytes(), read => HierarchyId.Parse(read));

    // ParentId is optional, so a group can sit at the top of a tree with no parent.
    builder.Property(x => x.ParentId).HasColumnName(nameof(UserGroup.ParentId)).IsRequired(false);
    builder.Property(x => x.RootId).HasColumnName(nameof(UserGroup.RootId));


    //mail addresses
    builder.Property(x => x.MailsAddresses)
           .HasColumnName("MailAddressesJson")
           .IsUnicode(false)
           .HasMaxLength(2048)
           .HasJsonConversion();

    //auto references
    builder.HasOne(x => x.Parent).WithMany(x => x.Children).HasForeignKey(x => x.ParentId).OnDelete(DeleteBehavior.Restrict);
    // Like Parent, these links use Restrict, so a group cannot be deleted while any other group
    // still names it as its root branch or root.
    builder.HasOne(x => x.RootBranch).WithMany().HasForeignKey(x => x.RootBranchId).OnDelete(DeleteBehavior.Restrict);
    builder.HasOne(x => x.Root).WithMany().HasForeignKey(x => x.RootId).OnDelete(DeleteBehavior.Restrict);

    //seeded data
    builder.HasData(AllUserGroup.UntrackedValue);
  }
}
