/*
 * Maps servers to Servers_Servers with a required Name of up to 64 characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Providers.EfCore.Configuration.Servers;

public class ServerConfiguration : IEntityTypeConfiguration<Server>
{
    public void Configure(EntityTypeBuilder<Server> builder)
    {
        builder.ToTable("Servers_Servers");

        builder.Property(x => x.Name)
            .HasColumnName(nameof(Server.Name))
            .IsRequired()
            .HasMaxLength(64);

        // Description has no IsRequired call, so whether it may be null follows the property's
        // type by convention. EF Core does not enforce the 512-character cap before saving.
        builder.Property(x => x.Description)
            .HasColumnName(nameof(Server.Description))
            .HasMaxLength(512);
    }
}
