/*
 * Registers the C# code module's four GraphQL input types and four output types as singletons in
 * the dependency-injection container, so the schema resolves one shared instance of each. It
 * returns the same collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Activities.CSharpCode.Inputs;
using AlraLio.Host.Services.Activities.CSharpCode.Types;

namespace AlraLio.Host.Services.Activities.CSharpCode
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddCSharpCodeModule(this IServiceCollection services)
        {
            services.AddSingleton<AssemblyReferenceInput>();
            services.AddSingleton<CSharpCodeActivityInput>();
            services.AddSingleton<CSharpScriptInput>();
            services.AddSingleton<CSharpScriptReferencesInput>();

            services.AddSingleton<AssemblyReferenceType>();
            services.AddSingleton<CSharpCodeActivityType>();
            services.AddSingleton<CSharpScriptReferencesType>();
            services.AddSingleton<CSharpScriptType>();
            return services;
        }
    }
}
