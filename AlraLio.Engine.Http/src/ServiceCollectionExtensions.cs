/*
 * Registers the handler and the factory as transient services. Each resolved handler gets its own
 * new HttpClient. The factory needs an IHttpClientFactory from the container, and this method does
 * not register one.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Http.Internal;

namespace AlraLio.Engine.Http
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Minus one millisecond equals Timeout.InfiniteTimeSpan, which HttpClient treats as no
        /// timeout.
        /// </summary>
        public const double TIME_SPAN_INFINITE_TIMEOUT = -1d;

        public static IServiceCollection AddEngineHttp(this IServiceCollection services)
        {
            services.AddTransient<IHttpRequestHandler, HttpRequestHandler>(sp =>
                new HttpRequestHandler(new System.Net.Http.HttpClient
                {
                    Timeout = TimeSpan.FromMilliseconds(TIME_SPAN_INFINITE_TIMEOUT)
                }));
            services.AddTransient<IHttpRequestHandlerFactory, HttpRequestHandlerFactory>();
            return services;
        }
    }
}
