/*
 * Registers the credential connection tester as transient, so each resolution creates a new
 * instance with its three testers injected.
 */
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Agent.Services.Credentials
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddCredentialsModule(this IServiceCollection services)
        {
            services.AddTransient<ICredentialConnectionTester, CredentialConnectionTester>();

            return services;
        }

    }
}
