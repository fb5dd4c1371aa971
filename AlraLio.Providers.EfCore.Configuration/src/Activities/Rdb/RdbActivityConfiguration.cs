/*
 * Maps a relational database activity's provider, connection string and optional link to a stored
 * database credential onto Rdb_-prefixed columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Providers.EfCore.Configuration.Activities.Rdb
{
    internal class RdbActivityConfiguration : IEntityTypeConfiguration<RdbActivity>
    {
        public void Configure(EntityTypeBuilder<RdbActivity> builder)
        {
            builder.Property(x => x.Provider)
                .HasColumnName($"Rdb_DbType");

            // Stored as a nullable non-Unicode column of at most 2048 characters.
            builder.Property(x => x.ConnectionString)
                .HasColumnName($"Rdb_ConnectionString")
                .IsUnicode(false)
                .HasMaxLength(2048)
                .IsRequired(false);

            // Restrict blocks deleting a credential while any activity references it; WithMany()
            // gives the credential no back collection, and the nullable key lets an activity have
            // no credential.
            builder.HasOne(x => x.DatabaseCredential)
                .WithMany()
                .HasForeignKey(x => x.DatabaseCredentialId)
                .OnDelete(DeleteBehavior.Restrict)
                .IsRequired(false);
        }
    }
}
