/*
 * Maps agent instances to the Agents_Instances table, fixing column names, lengths and required
 * flags. The Endpoints collection of strings goes into one column, EndpointsJson, through the
 * HasJsonConversion extension.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Agents
{
    public class AgentInstanceConfiguration : IEntityTypeConfiguration<AgentInstance>
    {
        public void Configure(EntityTypeBuilder<AgentInstance> builder)
        {
            builder.ToTable("Agents_Instances");

            // Both tokens are required and may hold at most 2048 characters each.
            builder.Property(x => x.AgentToHostToken)
                .HasColumnName(nameof(AgentInstance.AgentToHostToken))
                .HasMaxLength(2048)
                .IsRequired();

            builder.Property(x => x.HostToAgentToken)
                .HasColumnName(nameof(AgentInstance.HostToAgentToken))
                .HasMaxLength(2048)
                .IsRequired();

            builder.Property(x=>x.PublishDate)
                .HasColumnName(nameof(AgentInstance.PublishDate));

            builder.Property(x=>x.ServerName)
                .HasColumnName(nameof(AgentInstance.ServerName))
                .HasMaxLength(64)
                .IsRequired();

            // No column name is set here, so EF Core's convention names the column IpAddress;
            // unlike ServerName, it is not marked required.
            builder.Property(x => x.IpAddress)
                .HasMaxLength(64);

            builder.Property(x => x.Endpoints)
                .HasColumnName("EndpointsJson")
                .HasJsonConversion<string>();
        }
    }
}
