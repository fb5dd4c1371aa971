/*
 * Maps versioned activities to the Activities_Activities table as one hierarchy. Each row belongs
 * to an activity header through ActivityHeaderId, and each concrete Activity subclass found by
 * reflection gets its own discriminator value. Configure runs when EF Core builds the model, so
 * the reflection scan happens once at that point and sees only the assemblies loaded by then.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.Linq;
using System.Reflection;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Providers.EfCore.ValueConversions;

namespace AlraLio.Providers.EfCore.Configuration.Activities
{
    internal class ActivityConfiguration : IEntityTypeConfiguration<Activity>
    {
        public void Configure(EntityTypeBuilder<Activity> builder)
        {                    
            builder.ToTable("Activities_Activities");
            // A header may hold several rows with the same Version only when their DeletedAt
            // values differ.
            builder.HasIndex(x => new { x.ActivityHeaderId, x.Version, x.DeletedAt })
                .IsUnique();

            builder.Property(x=>x.ActivityHeaderId)
                .HasColumnName(nameof(Activity.ActivityHeaderId));

            builder.Property(x=>x.Description)
                .HasColumnName(nameof(Activity.Description))
                .HasMaxLength(4096)
                .IsRequired();

            builder.Property(x => x.Version)
                .HasColumnName(nameof(Activity.Version))
                .IsUnicode(false)
                .HasMaxLength(16)
                .IsRequired();
           
            // CustomParameters is kept in one column, CustomParametersJson, through the
            // HasJsonConversion extension rather than in a table of its own.
            builder.Property(x=>x.CustomParameters)
                .HasColumnName("CustomParametersJson")
                .HasJsonConversion<ActivityParameter>();

            // Restrict stops a header from being deleted while any version row still points to it.
            builder.HasOne(x => x.ActivityHeader)
                .WithMany(x=>x.Versions)
                .HasForeignKey(x=>x.ActivityHeaderId)
                .OnDelete(DeleteBehavior.Restrict);

            builder.HasMany(x => x.CustomResources)
                .WithOne(x => x.Activity)
                .HasForeignKey(x=>x.ActivityId);            

            // Scans only assemblies already loaded whose name starts with "AlraLio"; an assembly
            // not loaded yet has its activity kinds left out of the model.
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.FullName.StartsWith("AlraLio"))
                .SelectMany(x => x.GetTypes())
                .Where(x => typeof(Activity).IsAssignableFrom(x) && !x.IsAbstract)
                .ToList()
                .ForEach(x =>
                {
                    // An ActivityType attribute name wins; without one, the CLR type name without
                    // its namespace is stored.
                    var discriminatorValue = x
                        .GetCustomAttribute<ActivityTypeAttribute>()?.Name
                        ?? x.Name;
                    // Each pass adds one type's value to the same Discriminator property.
                    builder.HasDiscriminator(d => d.Discriminator)
                        .HasValue(x, discriminatorValue);
                });
        }
    }
}
