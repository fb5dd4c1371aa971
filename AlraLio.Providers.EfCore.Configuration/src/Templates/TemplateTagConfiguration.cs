/*
 * Maps the TemplateTag join entity to Templates_Tags, linking each row to one Tag and one Template
 * through explicit foreign-key columns. Tag exposes no collection back to these rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Templates
{
    /// <inheritdoc />
    public class TemplateTagConfiguration : IEntityTypeConfiguration<TemplateTag>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<TemplateTag> builder)
        {
            builder.ToTable("Templates_Tags");
            builder.Property(x => x.TagId).HasColumnName("TagId");
            builder.Property(x => x.TemplateId).HasColumnName("TemplateId");

            //Configure One-To-Many relationship with Tag
            builder.HasOne(x => x.Tag)
                .WithMany()
                .HasForeignKey(x => x.TagId);
            // This is the same relationship that TemplateConfiguration declares from the Template
            // side, and both sides must name the same navigations.
            builder.HasOne(x => x.Template)
                .WithMany(x => x.Tags)
                .HasForeignKey(x => x.TemplateId);
        }
    }
}
