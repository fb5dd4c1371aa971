/*
 * Registers Saml2AuthResolver as a transient IAuthResolver, so each resolution gets a new
 * instance. Returns the collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core;
using AlraLio.Domain.Auth.Services;

namespace AlraLio.Host.Auth
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAuthServices(this IServiceCollection services)
        {
            services.AddTransient<IAuthResolver, Saml2AuthResolver>();
            return services;
        }
    }
}
