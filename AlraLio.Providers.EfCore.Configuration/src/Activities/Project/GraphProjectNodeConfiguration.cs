/*
 * Maps graph project nodes to their own table, keyed by a Uid that the caller supplies, with Id as
 * an alternate key. A node is deleted along with its project. It points to one activity, which
 * cannot be deleted while nodes use it. Each node also takes part in resources as their consumer
 * or their provider.
 */
namespace AlraLio.Providers.EfCore.Configuration.Activities.Project;
using AlraLio.Domain.Activities.Project.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class GraphProjectNodeConfiguration : IEntityTypeConfiguration<GraphProjectNode>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<GraphProjectNode> builder)
    {
        builder.ToTable("Activities_GraphProjects_Nodes");
        builder.HasKey(x => x.Uid);
        builder.HasAlternateKey(x => x.Id);

        // Because EF never generates the Uid, a node must have it set before it is saved.
        builder.Property(x => x.Uid)
            .HasColumnName("Uid")
            .IsRequired()
            .ValueGeneratedNever();

        builder.Property(x => x.ProjectId)
            .HasColumnName("ProjectId");

        builder.Property(x => x.ActivityId)
            .HasColumnName("ActivityId");

        builder.Property(x => x.ActivityParametersJson)
            .HasColumnName("ActivityParametersJson");

        // HasDefaultValue on its own would mark the property as generated on add.
        // ValueGeneratedNever undoes that, so the node's own value is always written, false
        // included.
        builder.Property(x => x.IgnoreResult)
            .HasColumnName("IgnoreResult")
            .HasDefaultValue(false)
            .IsRequired()
            .ValueGeneratedNever();

        builder.Property(x => x.UiParametersJson)
            .HasColumnName("UiParametersJson");

        builder.HasMany(x => x.ConsumeResources)
            .WithOne(x => x.ConsumerNode)
            .HasForeignKey(x => x.ConsumerNodeUid);

        builder.HasMany(x => x.ProvideResources)
            .WithOne(x => x.ProviderNode)
            .HasForeignKey(x => x.ProviderNodeUid);

        builder.HasOne(x => x.Project)
            .WithMany(x => x.Nodes)
            .HasForeignKey(x => x.ProjectId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne(x => x.Activity)
            .WithMany()
            .HasForeignKey(x => x.ActivityId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
