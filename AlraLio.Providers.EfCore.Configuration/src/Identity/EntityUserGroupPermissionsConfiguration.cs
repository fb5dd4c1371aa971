/*
 * Maps every kind of per-entity user group permission into the single
 * Identity_UserGroupPermissions table, one row per grant. The three permission flags and the user
 * group link are common to all kinds. Each subtype adds its own link to the entity it guards, as
 * the schedule playback log mapping does, and the discriminator records which kind a row is.
 */
namespace AlraLio.Providers.EfCore.Configuration.Identity;

using global::System;
using global::System.Linq;

using global::AlraLio.Domain.Activities.Entities;
using global::AlraLio.Domain.Credentials.Entities;
using global::AlraLio.Domain.Environments.Entities;
using global::AlraLio.Domain.Identity.Entities;
using global::AlraLio.Domain.Identity.ValueObjects;
using global::AlraLio.Domain.Playback.Entities;
using global::AlraLio.Domain.Schedules.Entities;
using global::AlraLio.Domain.Servers.Entities;
using global::AlraLio.Domain.Templates.Entities;
using global::AlraLio.Domain.TestCases.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class EntityUserGroupPermissionsConfiguration : IEntityTypeConfiguration<EntityUserGroupPermissions>
{
  public void Configure(EntityTypeBuilder<EntityUserGroupPermissions> builder)
  {
    builder.ToTable("Identity_UserGroupPermissions");

    builder.Property(x => x.CanDelete).HasColumnName(nameof(EntityUserGroupPermissions.CanDelete));
    builder.Property(x => x.CanManagePermissions).HasColumnName(nameof(EntityUserGroupPermissions.CanManagePermissions));
    builder.Property(x => x.CanModify).HasColumnName(nameof(EntityUserGroupPermissions.CanModify));

    // Each permission row belongs to one user group, and the group keeps no collection of these
    // rows.
    builder.HasOne(x => x.UserGroup)
           .WithMany()
           .HasForeignKey(x => x.UserGroupId);

    // With no arguments, HasDiscriminator() uses EF Core's default shadow string column named
    // Discriminator. The names given here are what gets written for each subtype and matched when
    // rows are loaded.
    builder.HasDiscriminator()
           .HasValue<ActivityUserGroupPermissions>("Activity")
           .HasValue<EnvironmentUserGroupPermissions>("Environment")
           .HasValue<ScheduleUserGroupPermissions>("Schedule")
           .HasValue<TemplateUserGroupPermissions>("Template")
           .HasValue<PlaybackLogUserGroupPermissions>("PlaybackLog")
           .HasValue<ServerUserGroupPermissions>("Server")
           .HasValue<TestCaseUserGroupPermissions>("TestCase")
           .HasValue<ScheduleUserGroupPermissions>("Schedule")
           .HasValue<SchedulePlaybackLogUserGroupPermissions>("SchedulePlaybackLog")
           .HasValue<CredentialUserGroupPermissions>("Credential");
  }
}
