/*
 * Registers the ASP.NET Core implementations of the service accessor, current-user resolver, token
 * generator and token validator.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System;
using AlraLio.Core.DependencyInjection;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Providers.AspNetCore.DependencyInjection;
using AlraLio.Providers.AspNetCore.Identity.Services;

namespace AlraLio.Providers.AspNetCore
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAspNetCoreProvider(this IServiceCollection services)
        {
            // The context accessor is a singleton that still yields the current request's context
            // when read. That lets the singleton resolver and validator depend on it.
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            services.AddTransient<IServiceAccessor, HttpContextServiceAccessor>();
            services.AddSingleton<ICurrentUserResolver, HttpJwtCurrentUserResolver>();
            services.AddSingleton<ITokenGenerator, TokenGenerator>();
            services.AddSingleton<ITokenValidator, TokenValidator>();

            return services;
        }

        public static IServiceCollection AddHttpContextServiceAccessor(this IServiceCollection services)
        {
            // Replace swaps out the first existing IServiceAccessor registration, so this can
            // override an accessor registered earlier.
            return services.Replace(new ServiceDescriptor(typeof(IServiceAccessor), typeof(HttpContextServiceAccessor), ServiceLifetime.Transient));
        }
    }
}
