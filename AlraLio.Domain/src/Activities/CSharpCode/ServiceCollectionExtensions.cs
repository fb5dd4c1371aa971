/*
 * Registers the C# code activity engine in the service container, exposing it both as its concrete
 * type and as its activity-engine interface.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.CSharpCode.Engine;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.CSharpCode
{
    internal static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adiciona engines para atividades de código C#.
        /// </summary>
        public static IServiceCollection AddCSharpCodeModuleEngines(this IServiceCollection services)
        {
            services
                .AddSingleton<CSharpCodeActivityEngine>()
                .AddSingleton<IActivityEngine<CSharpCodeActivity>, CSharpCodeActivityEngine>(sp => sp.GetRequiredService<CSharpCodeActivityEngine>())
                ;

            return services;
        }
    }
}
