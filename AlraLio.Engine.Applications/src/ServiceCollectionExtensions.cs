/*
 * Registers the dispatching ApplicationManager as IApplicationManager and registers both platform
 * implementations. All three are transient, so each lookup ApplicationManager makes resolves a new
 * platform manager.
 */
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Engine.Applications
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineApplications(this IServiceCollection services)
            => services.AddTransient<IApplicationManager, ApplicationManager>()
            .AddTransient<WindowsApplicationManager>()
            .AddTransient<LinuxApplicationManager>();
    }
}
