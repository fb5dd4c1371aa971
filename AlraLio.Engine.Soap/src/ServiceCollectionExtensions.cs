/*
 * Registers the engine's HTTP services, then the HTTP SOAP handler as transient under both of its
 * interfaces.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Http;
using AlraLio.Engine.Soap.Http;

namespace AlraLio.Engine.Soap
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineSoap(this IServiceCollection services)
        {
            services.AddEngineHttp();

            // Two separate registrations mean each interface resolves its own new instance.
            services.AddTransient(typeof(IHttpSoapRequestHandler), typeof(HttpSoapRequestHandler));
            services.AddTransient(typeof(ISoapRequestHandler), typeof(HttpSoapRequestHandler));

            return services;
        }
    }
}
