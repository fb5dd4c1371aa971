/*
 * Builds the Host's composition of core, SQLite, ASP.NET Core and caching providers, with a fixed
 * JWT secret and endpoint. Each Start call uses a new Guid-named database file, so every test gets
 * its own empty store. The caller disposes the returned provider.
 */
using System;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core;
using AlraLio.Host.Core;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.AspNetCore.Identity.Services;
using AlraLio.Providers.Caching;
using AlraLio.Providers.EfCore.SQLite;

namespace AlraLio.Providers.Tests
{
    /// <summary>The Host's composition of these providers, over a fresh SQLite file.</summary>
    internal static class HostServices
    {
        /// <summary>
        /// Shared with the JWT tests, which sign their own expired token with it. It is 35 bytes in
        /// UTF-8.
        /// </summary>
        public const string Secret = "a-test-secret-of-at-least-32-bytes!";

        public static ServiceProvider Start() =>
            new ServiceCollection()
                .Configure<JwtTokenConfiguration>(o => o.Secret = Secret)
                .Configure<EndpointConfiguration>(o => o.Endpoint = "http://Host.Example/")
                .AddHostCore()
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite")}")
                .AddAspNetCoreProvider()
                .AddCachingProvider()
                .BuildServiceProvider();
    }
}
