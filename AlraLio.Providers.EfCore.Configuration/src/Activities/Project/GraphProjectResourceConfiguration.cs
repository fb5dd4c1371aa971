namespace AlraLio.Providers.EfCore.Configuration.Activities.Project;
using AlraLio.Domain.Activities.Project.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

/// <summary>
/// Maps a resource passed from a provider node to a consumer node in the same project.
/// </summary>
public class GraphProjectResourceConfiguration : IEntityTypeConfiguration<GraphProjectResource>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<GraphProjectResource> builder)
    {
        builder.ToTable("Activities_GraphProjects_Resources");
        builder.HasKey(x => x.Uid);
        builder.HasAlternateKey(x => x.Id);

        builder.Property(x => x.Uid)
            .HasColumnName("Uid")
            .IsRequired()
            .ValueGeneratedNever();

        builder.Property(x => x.ConsumerNodeUid)
            .HasColumnName("ConsumerNodeUid");

        builder.Property(x => x.ProviderNodeUid)
            .HasColumnName("ProviderNodeUid");

        // Neither node link cascades, which leaves the project cascade as the only delete path into
        // this table. A node still linked by a resource cannot be deleted on its own; EF leaves
        // tracked resources as they are when a node is deleted.
        builder.HasOne(x => x.ConsumerNode)
            .WithMany(x => x.ConsumeResources)
            .HasForeignKey(x => x.ConsumerNodeUid)
            .OnDelete(DeleteBehavior.ClientNoAction);

        builder.HasOne(x => x.ProviderNode)
            .WithMany(x => x.ProvideResources)
            .HasForeignKey(x => x.ProviderNodeUid)
            .OnDelete(DeleteBehavior.ClientNoAction);

        // Deleting the project deletes its resources.
        builder.HasOne(x => x.Project)
            .WithMany(x => x.Resources)
            .HasForeignKey(x => x.ProjectId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
