using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Templates;

/// <summary>
/// Maps per-group template permissions to a table with one row per template and user group.
/// </summary>
public class TemplateUserGroupPermissionsConfiguration : IEntityTypeConfiguration<TemplateUserGroupPermissions>
{
    public void Configure(EntityTypeBuilder<TemplateUserGroupPermissions> builder)
    {
        // Each permission flag is stored in its own column, named after the property. The rows stay
        // in the shared permissions table (a derived type has neither its own table nor keys).

        builder.Property(x => x.CanDelete)
            .HasColumnName(nameof(TemplateUserGroupPermissions.CanDelete));

        builder.Property(x => x.CanManagePermissions)
            .HasColumnName(nameof(TemplateUserGroupPermissions.CanManagePermissions));

        builder.Property(x => x.CanModify)
            .HasColumnName(nameof(TemplateUserGroupPermissions.CanModify));

        builder.Property(x => x.TemplateId)
            .HasColumnName(nameof(TemplateUserGroupPermissions.TemplateId));

        builder.Property(x => x.UserGroupId)
            .HasColumnName(nameof(TemplateUserGroupPermissions.UserGroupId));
    }
}
