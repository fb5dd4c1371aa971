/*
 * Maps graph project edges to their own table, keyed by a Uid set by the application, and ties
 * each edge to its owning project and to a source and a target node.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Code;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Project
{
    public class GraphProjectEdgeConfiguration : IEntityTypeConfiguration<GraphProjectEdge>
    {
        public void Configure(EntityTypeBuilder<GraphProjectEdge> builder)
        {
            builder.ToTable($"Activities_GraphProjects_Edges");

            builder.HasKey(x => x.Uid);

            // Id becomes a unique alternate key beside the Uid primary key, so two edges can't
            // share an Id and other entities may reference an edge by it.
            builder.HasAlternateKey(x => x.Id);

            // ValueGeneratedNever means EF won't create a Uid, so it must be assigned before the
            // edge is added.
            builder.Property(x => x.Uid)
                .HasColumnName($"Uid")
                .IsRequired(true)
                .ValueGeneratedNever();

            builder.Property(x => x.Condition)
                .HasColumnName($"Condition")
                .IsRequired(true);

            builder.Property(x => x.SourceNodeUid)
                .HasColumnName($"{nameof(GraphProjectEdge.SourceNodeUid)}");

            builder.Property(x => x.TargetNodeUid)
                .HasColumnName($"{nameof(GraphProjectEdge.TargetNodeUid)}");

            // The interruption code is stored as JSON typed as the ICodeInput interface rather
            // than as its own table.
            builder.Property(x => x.InterruptionCode)
                .HasColumnName($"InteruptionCodeJson")
                .HasTypedJsonConversion<ICodeInput>();

            // Delay is nullable, so an edge may have no delay at all.
            builder.Property(x => x.Delay)
                .HasColumnName($"{nameof(GraphProjectEdge.Delay)}")
                .IsRequired(false);

            // Neither node link cascades, so the database refuses to delete a node while an edge
            // still references it, and there are no multiple cascade paths alongside the project
            // cascade. EF leaves tracked edges as they are when a node is deleted.
            builder.HasOne(x => x.SourceNode)
                .WithMany(x => x.TargetEdges)
                .HasForeignKey(x => x.SourceNodeUid)
                .OnDelete(DeleteBehavior.ClientNoAction);

            builder.HasOne(x => x.TargetNode)
                .WithMany(x => x.SourceEdges)
                .HasForeignKey(x => x.TargetNodeUid)
                .OnDelete(DeleteBehavior.ClientNoAction);

            // Deleting a project deletes all its edges in the same operation.
            builder.HasOne(x => x.Project)
                .WithMany(x => x.Edges)
                .HasForeignKey(x => x.ProjectId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
