/*
 * Adds every Cypress input type, output type, query and mutation to the container as singletons.
 * One instance of each therefore lives for the container's lifetime and is shared by all requests.
 */
using Microsoft.Extensions.DependencyInjection;

using AlraLio.Host.Services.Activities.Cypress.Inputs;
using AlraLio.Host.Services.Activities.Cypress.Types;

namespace AlraLio.Host.Services.Activities.Cypress
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddCypressModules(this IServiceCollection services)
        {
            // The nested input and output types are registered alongside the root types that
            // reference them.
            services.AddSingleton<CypressActivityInput>();
            services.AddSingleton<CypressParametersInput>();
            services.AddSingleton<CypressEnvironmentParamInput>();

            services.AddSingleton<CypressActivityType>();
            services.AddSingleton<CypressParametersType>();
            services.AddSingleton<CypressEnvironmentParamType>();

            services.AddSingleton<CypressActivityMutation>();
            services.AddSingleton<CypressActivityQuery>();

            return services;
        }
    }
}
