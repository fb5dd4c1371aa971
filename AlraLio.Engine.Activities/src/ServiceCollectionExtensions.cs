using Microsoft.Extensions.DependencyInjection;
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Services;

namespace AlraLio.Engine.Activities
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineActivities(this IServiceCollection services)
        {
            // Scoped, so the executor an execution plan resolves in its own scope takes the engines
            // from that scope.
            services.AddScoped<IActivityExecutor, ActivityExecutor>();
            // Both resolvers resolve to one shared Singleton instance, not one built by the
            // container, so their constructors get no injected dependencies.
            services.AddSingleton<IActivityMetaResolver>(sp => Singleton<ActivityMetaResolver>.Instance);
            services.AddSingleton<IParametersResolver>(sp => Singleton<ParametersResolver>.Instance);
            // The open generic lets IParametersResolver<X> resolve for any X.
            services.AddSingleton(typeof(IParametersResolver<>), typeof(ParametersResolver<>));
            return services;
        }
    }
}
