namespace AlraLio.Providers.EfCore.Configuration.Activities.Project;
using AlraLio.Domain.Activities.Project.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

/// <summary>
/// Maps a garbage-collector resource, which belongs to a project and can be paired with at most one
/// project resource.
/// </summary>
public class GraphProjectGarbageCollectorResourceConfiguration : IEntityTypeConfiguration<GraphProjectGarbageCollectorResource>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<GraphProjectGarbageCollectorResource> builder)
    {
        builder.ToTable("Activities_GraphProjects_GarbageCollectorResources");
        builder.HasKey(x => x.Uid);
        builder.HasAlternateKey(x => x.Id);

        builder.Property(x => x.Uid)
            .HasColumnName("Uid")
            .IsRequired()
            .ValueGeneratedNever();

        builder.Property(x => x.ProjectResourceUid)
            .HasColumnName("ProjectResourceUid")
            .IsRequired();

        // The foreign key sits on GraphProjectResource, so the resource row points here. The link
        // does not cascade: the database blocks deleting this row while a resource still points
        // to it, and EF leaves a tracked resource as it is.
        builder.HasOne(x => x.ProjectResource)
            .WithOne(x => x.GarbageCollectorResource)
            .HasForeignKey<GraphProjectResource>(x => x.GarbageCollectorResourceUid)
            .OnDelete(DeleteBehavior.ClientNoAction)
            .IsRequired(false);

        builder.Property(x => x.ProjectId)
            .HasColumnName("ProjectId")
            .IsRequired();

        // Deleting the project deletes its garbage-collector resources with it.
        builder.HasOne(x => x.Project)
            .WithMany(x => x.GarbageCollectorResources)
            .HasForeignKey(x => x.ProjectId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.Property(x => x.IgnoreResult)
            .HasColumnName("IgnoreResult")
            .IsRequired();

        builder.Property(x => x.CanDispose)
            .HasColumnName("CanDispose")
            .IsRequired();
    }
}
