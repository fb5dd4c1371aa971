/*
 * Registers the test case module's GraphQL query and mutation roots, its object and input types,
 * and its data loader, all as singletons, for AddHostServices to include in its chain.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.TestCases.DataLoader;
using AlraLio.Host.Services.TestCases.Inputs;
using AlraLio.Host.Services.TestCases.Types;

namespace AlraLio.Host.Services.TestCases
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddTestCasesModule(this IServiceCollection services)
        {
            services.AddSingleton<TestCasesModuleQuery>();
            services.AddSingleton<TestCasesModuleMutation>();

            services.AddSingleton<TestCaseType>();
            services.AddSingleton<TestCaseStepType>();
            services.AddSingleton<TestCaseUserMetaType>();
            services.AddSingleton<TestCaseUserGroupPermissionsType>();
            services.AddSingleton<TestCaseInput>();
            services.AddSingleton<TestCaseStepInput>();
            // Consumers request ITestCaseDataLoader and all share the single TestCaseDataLoader
            // instance.
            services.AddSingleton<ITestCaseDataLoader, TestCaseDataLoader>();

            return services;
        }
    }
}
