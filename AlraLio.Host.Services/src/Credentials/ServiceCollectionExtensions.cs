/*
 * Registers the credential module in dependency injection. The GraphQL types are singletons, then
 * the database and Git repository sub-modules are added. Each connection-test handler class is
 * registered transiently under two interfaces, so resolving either interface as a collection
 * yields both handlers in registration order.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Credentials.DatabaseCredentials;
using AlraLio.Host.Services.Credentials.GitRepository;
using AlraLio.Host.Services.Credentials.Inputs;
using AlraLio.Host.Services.Credentials.Services;
using AlraLio.Host.Services.Credentials.Types;

namespace AlraLio.Host.Services.Credentials
{
    /// <summary>
    /// Extensões de coleção de serviços
    /// </summary>
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adiciona o módulo de credenciais
        /// </summary>
        /// <param name="services">Coleção de serviços</param>
        /// <returns>Coleção de serviços</returns>
        public static IServiceCollection AddCredentialsModule(this IServiceCollection services)
        {
            // As singletons, these types capture their constructor dependencies once for the app's
            // lifetime; this includes the access control given to CredentialModuleMutation.
            services.AddSingleton<CredentialType>();
            services.AddSingleton<CredentialUserGroupPermissionsType>();
            services.AddSingleton<CredentialUserMetaType>();
            services.AddSingleton<CredentialUserGroupPermissionsInput>();
            services.AddSingleton<CredentialModuleMutation>();
            services.AddSingleton<CredentialModuleQuery>();

            services
                .AddDatabaseCredentialsModule()
                .AddGitRepositoryModule();

            // Each interface registration builds its own transient instance, so one handler class
            // never shares state between the two interfaces.
            services.AddTransient<ICredentialConnectionTestHandler, DatabaseCredentialConnectionTestHandler>();
            services.AddTransient<ICredentialConnectionTestHandler, GitRepositoryCredentialConnectionTestHandler>();
            services.AddTransient<IRawCredentialConnectionTestHandler, DatabaseCredentialConnectionTestHandler>();
            services.AddTransient<IRawCredentialConnectionTestHandler, GitRepositoryCredentialConnectionTestHandler>();
            // The test service is transient and is built fresh on every resolve, taking whatever
            // handler collections the container supplies.
            services.AddTransient<ICredentialConnectionTestService, CredentialConnectionTestService>();

            return services;
        }
    }
}
