/*
 * Registers the git repository credential services as transient, so each resolution gets a new
 * instance. It returns the same collection so calls can be chained, as the credentials module does
 * after AddDatabaseCredentialsModule.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Credentials.GitRepository.Builders;
using AlraLio.Domain.Credentials.GitRepository.Events;
using AlraLio.Domain.Credentials.GitRepository.Services;

namespace AlraLio.Domain.Credentials.GitRepository
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddGitRepositoryModule(this IServiceCollection services)
        {
            services.AddTransient<GitRepositoryCredentialBuilder>();
            services.AddTransient<OnGitRepositoryCredentialDeletedCheckUsedByCypressActivity>();
            services.AddTransient<IGitUrlTokenInjector, GitUrlTokenInjector>();
            services.AddTransient<IGitRepositoryConnectionTester, GitRepositoryConnectionTester>();
            return services;
        }
    }
}
