/*
 * Chains seven registration extension methods onto one IServiceCollection so a host can add all
 * the engine's feature modules with a single call.
 */
using AlraLio.Engine.Applications;
using AlraLio.Engine.Code.CSharp;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;
using AlraLio.Engine.IO;
using AlraLio.Engine.Selenium;
using AlraLio.Engine.Soap;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Engine.Core
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineCore(this IServiceCollection services)
        {
            // Each call's return value feeds the next, so registrations run in the listed order
            // and the final result is returned for further chaining.
            return services
                .AddAlraLioEngineCSharpCode()
                .AddEngineSelenium()
                .AddEngineGraphQL()
                .AddEngineIO()
                .AddEngineHttp()
                .AddEngineSoap()
                .AddEngineApplications();
        }
    }
}
