/*
 * Registers the C# compiler as transient, so each resolution builds a new compiler, and each new
 * compiler subscribes its own resolve handler.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Code.CSharp.Internal;

namespace AlraLio.Engine.Code.CSharp
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAlraLioEngineCSharpCode(this IServiceCollection services)
        {
            services.AddTransient<ICSharpCodeCompiler, CSharpCodeCompiler>();

            return services;
        }
    }
}
