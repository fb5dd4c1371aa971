/*
 * Registers the SOAP module's builders and validation as transient services, so each resolution
 * gets a new instance. The engine is registered by a separate method, so calling AddSoapModule
 * alone does not register SoapRequestsActivityEngine.
 */
using Microsoft.Extensions.DependencyInjection;

using AlraLio.Domain.Activities.Soap.Builders;
using AlraLio.Domain.Activities.Soap.Validations;

namespace AlraLio.Domain.Activities.Soap
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSoapModule(this IServiceCollection services)
        {
            services.AddTransient<SoapRequestBuilder>();
            services.AddTransient<SoapRequestsActivityBuilder>();
            services.AddTransient<SoapRequestsActivityRequestsValidation>();
            return services;
        }

        public static IServiceCollection AddSoapModuleEngines(this IServiceCollection services)
        {
            services.AddTransient<Engine.SoapRequestsActivityEngine>();
            return services;
        }
    }
}
