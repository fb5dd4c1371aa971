/*
 * Maps per-header CanClone and CanDuplicate flags. No ToTable call is made, so the table name
 * comes from EF conventions.
 */
using AlraLio.Domain.Activities.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
	public class ActivityUserGroupPermissionsConfiguration : IEntityTypeConfiguration<ActivityUserGroupPermissions>
	{
		public void Configure(EntityTypeBuilder<ActivityUserGroupPermissions> builder)
		{
			builder
				.Property(x => x.ActivityHeaderId)
				.HasColumnName("ActivityHeaderId");

			builder
				.Property(x => x.CanClone)
				.HasColumnName("CanClone");

			builder
				.Property(x => x.CanDuplicate)
				.HasColumnName("CanDuplicate");

			// Each header exposes its permission rows through UserGroupPermissions. The cascade
			// removes them when the header is deleted.
			builder
				.HasOne(x => x.ActivityHeader)
				.WithMany(x => x.UserGroupPermissions)
				.HasForeignKey(x => x.ActivityHeaderId)
				.OnDelete(DeleteBehavior.Cascade);
		}
	}
}
