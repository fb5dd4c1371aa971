/*
 * Registers the IO module's GraphQL types, inputs, mutations and queries for directory and file
 * comparison, all as singletons. Unlike the HTTP module, it registers no data loader.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Activities.IO.Inputs;
using AlraLio.Host.Services.Activities.IO.Types;

namespace AlraLio.Host.Services.Activities.IO
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddIoModule(
            this IServiceCollection services)
        {
            // Types
            services
                .AddSingleton<DirectoryCompareActivityType>()
                .AddSingleton<FileCompareActivityType>();

            // Inputs
            services
                .AddSingleton<DirectoryCompareActivityInput>()
                .AddSingleton<FileCompareActivityInput>();

            // Mutations
            services
                .AddSingleton<DirectoryCompareActivityMutation>()
                .AddSingleton<FileCompareActivityMutation>();

            // Queries
            services
                .AddSingleton<DirectoryCompareActivityQuery>()
                .AddSingleton<FileCompareActivityQuery>();

            // Returning the same collection lets the caller chain this call with other module
            // registrations.
            return services;
        }
    }
}
