/*
 * Registers the Git repository credential input, output type, mutation and query as singletons, so
 * each is built once and shared.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Credentials.GitRepository.Inputs;
using AlraLio.Host.Services.Credentials.GitRepository.Types;

namespace AlraLio.Host.Services.Credentials.GitRepository
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddGitRepositoryModule(this IServiceCollection services)
        {
            services.AddSingleton<GitRepositoryCredentialInput>();
            services.AddSingleton<GitRepositoryCredentialType>();

            services.AddSingleton<GitRepositoryCredentialMutation>();
            services.AddSingleton<GitRepositoryCredentialQuery>();

            // Returning the collection allows chaining with other module registrations.
            return services;
        }
    }
}
