/*
 * Maps the graph project activity's own settings onto columns prefixed Project_Graph_ and declares
 * its three child collections, edges, nodes and resources, each linked back to the project through
 * ProjectId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Project
{
    public class GraphProjectActivityConfiguration : IEntityTypeConfiguration<GraphProjectActivity>
    {
        public void Configure(EntityTypeBuilder<GraphProjectActivity> builder)
        {
            // RootNode is not mapped, so EF neither stores it nor fills it on load; only
            // RootNodeUid persists which node is the root.
            builder.Ignore(x => x.RootNode);

            builder.Property(x => x.RootNodeUid)
                .HasColumnName($"Project_Graph_RootNodeUid");

            builder.Property(x => x.FinalizeResourcesOnFinish)
                .HasColumnName($"Project_Graph_FinalizeResourcesOnFinish")
                .IsRequired(true);

            builder.Property(x => x.IgnoreResultOnResourcesFinish)
                .HasColumnName($"Project_Graph_IgnoreResultOnResourcesFinish")
                .IsRequired(true);

            // The edge configuration describes this same relationship from the edge side and adds
            // cascade delete; EF merges both into one relationship, so the navigations and key
            // named here must match.
            builder.HasMany(x => x.Edges)
                .WithOne(x => x.Project)
                .HasForeignKey(x => x.ProjectId);

            builder.HasMany(x => x.Nodes)
                .WithOne(x => x.Project)
                .HasForeignKey(x => x.ProjectId);

            builder.HasMany(x => x.Resources)
                .WithOne(x => x.Project)
                .HasForeignKey(x => x.ProjectId);
        }
    }
}
