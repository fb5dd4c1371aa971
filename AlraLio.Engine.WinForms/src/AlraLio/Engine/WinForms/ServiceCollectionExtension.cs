/*
 * Registers the engine: one shared action executor, a new collection executor per request and a
 * shared resource accessor. The executor builds its own client in StartNew rather than taking the
 * scoped IWinFormManagerService registered here.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.ResourceMonitoring;
using WinFormsApi;

namespace AlraLio.Engine.WinForms
{
    public static class ServiceCollectionExtension
    {
        public static IServiceCollection AddWinFormsEngine(
           this IServiceCollection services)
        {
            return services
                .AddSingleton<IWinFormsActionExecutor, WinFormsActionExecutor>()
                .AddTransient<IWinFormsActionCollectionExecutor, WinFormsActionCollectionExecutor>()
                .AddSingleton<IWinFormsResourceAccessor, WinFormsResourceAccessor>()
                .AddScoped<IWinFormManagerService, WinFormManagerServiceClient>();
        }
    }
}
