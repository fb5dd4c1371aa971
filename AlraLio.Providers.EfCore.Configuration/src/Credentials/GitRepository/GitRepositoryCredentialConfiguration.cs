/*
 * Adds the Git repository columns to the shared credential table. Each column name carries a
 * GitRepository_ prefix, so it stays distinct from the columns of other credential kinds.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using IEntityTypeConfiguration = Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<AlraLio.Domain.Credentials.GitRepository.Entities.GitRepositoryCredential>;

namespace AlraLio.Providers.EfCore.Configuration.Credentials.GitRepository
{
    public class GitRepositoryCredentialConfiguration : IEntityTypeConfiguration
    {
        public void Configure(EntityTypeBuilder<GitRepositoryCredential> builder)
        {
            builder.Property(x => x.RepositoryUrl)
                .HasColumnName("GitRepository_" + nameof(GitRepositoryCredential.RepositoryUrl))
                .HasMaxLength(512)
                .IsRequired();

            // Branch has no IsRequired call, so whether it may be null follows its property type
            // by convention.
            builder.Property(x => x.Branch)
                .HasColumnName("GitRepository_" + nameof(GitRepositoryCredential.Branch))
                .HasMaxLength(128);

            // The token is required and must fit in 256 characters.
            builder.Property(x => x.PersonalAccessToken)
                .HasColumnName("GitRepository_" + nameof(GitRepositoryCredential.PersonalAccessToken))
                .HasMaxLength(256)
                .IsRequired();
        }
    }
}
