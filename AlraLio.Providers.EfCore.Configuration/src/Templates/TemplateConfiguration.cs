/*
 * Maps the Template entity to the Templates_Templates table, setting column names and length
 * limits. The Data dictionary is stored as JSON text in the DataJson column. One-to-many links to
 * tags and user-group permissions are declared, and TemplateTagConfiguration configures the tag
 * link again from the tag side, where it names the foreign key.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Templates
{
    /// <inheritdoc />
    public class TemplateConfiguration : IEntityTypeConfiguration<Template>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<Template> builder)
        {
            builder.ToTable("Templates_Templates");
            builder.Property(x => x.DisplayName).HasColumnName("DisplayName").HasMaxLength(64);
            builder.Property(x => x.Data).HasColumnName("DataJson").HasTypedJsonConversion<IDictionary<string, object>>();
            builder.Property(x => x.TypeHash).HasColumnName("TypeHash").HasMaxLength(32);

            //Configure Template tags
            builder.HasMany(x => x.Tags)
                .WithOne(x => x.Template);

            //Configure Template UserGroup permissions
            builder.HasMany(x => x.UserGroupPermissions)
                .WithOne(x => x.Template);
        }
    }
}
