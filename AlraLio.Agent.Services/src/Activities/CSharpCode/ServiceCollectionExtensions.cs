/*
 * Registers the GraphQL types of the C# compilation query as singletons, so the container can
 * build CSharpCodeModuleQuery along with its argument and result types.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Activities.CSharpCode.Inputs;
using AlraLio.Agent.Services.Activities.Rdb;
using AlraLio.Agent.Services.Activities.Rdb.Types;

namespace AlraLio.Agent.Services.Activities.CSharpCode
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the same collection so module registrations can be chained.
        /// </summary>
        public static IServiceCollection AddCSharpCodeModule(this IServiceCollection services)
        {
            services.AddSingleton<CSharpCodeCompilationAttemptType>();
            services.AddSingleton<CSharpCodeCompilationAttemptInput>();
            services.AddSingleton<AssemblyReferenceInput>();
            services.AddSingleton<CSharpCodeModuleQuery>();
            return services;
        }
    }
}
