using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Http.Builders;
using AlraLio.Domain.Activities.Http.Engine;
using AlraLio.Domain.Activities.Http.Serialization;
using AlraLio.Domain.Activities.Http.Validations;

namespace AlraLio.Domain.Activities.Http
{
    internal static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Builder, validation and loader are transient, so no state is shared between callers.
        /// </summary>
        public static IServiceCollection AddHttpModule(this IServiceCollection services)
        {
            services.AddTransient<HttpRequestsActivityBuilder>();
            services.AddTransient<RequestsHttpRequestsActivityValidation>();
            services.AddTransient<HttpRequestsActivitySerializationLoader>();
            return services;
        }

        /// <summary>
        /// The engine is registered apart from AddHttpModule, for hosts that run activities.
        /// </summary>
        public static IServiceCollection AddHttpModuleEngines(this IServiceCollection services)
        {
            services.AddTransient<HttpRequestsActivityEngine>();
            return services;
        }
    }
}
