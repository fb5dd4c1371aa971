/*
 * Registers the agent-update services with the dependency injection container and lets development
 * setups swap the update job for an inert one. AddAgentUpdateServices wires a named HTTP client,
 * MediatR handlers, and the job, host and auto-update services. AddAutoUpdateDevelopmentServices
 * should run after it.
 */
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System;
using System.Net.Http;
using AlraLio.Abstractions.Patterns;
using AlraLio.AgentUpdate.Application.Jobs;
using AlraLio.AgentUpdate.Application.Services;
using AlraLio.AgentUpdate.Domain.Jobs;
using AlraLio.AgentUpdate.Domain.Queries.Handlers;
using AlraLio.AgentUpdate.Domain.Services;

namespace AlraLio.AgentUpdate.CrossCutting.IoC
{
    public static class DependencyInjectionExtensions
    {

        public static IServiceCollection AddAgentUpdateServices(this IServiceCollection services, IConfiguration configuration)
        {
            // The configure delegate runs each time a "AlraLioHost" client is created, so
            // HostAddress is read then, not at registration; a missing value makes new Uri throw
            // at that point.
            services.AddHttpClient("AlraLioHost", client => {
                var address = configuration.GetSection("HostAddress").Value;
                client.BaseAddress = new Uri(address);
                client.Timeout = TimeSpan.FromMinutes(2);
            });
            // Scans the assembly holding ShouldUpdateAgentQueryHandler, so every handler defined
            // there is registered with a scoped lifetime.
            services.AddMediatR(c => c.AsScoped(), typeof(ShouldUpdateAgentQueryHandler).Assembly);

            services
                .AddScoped<IAgentUpdateJob, AgentUpdateJob>()
                .AddScoped<IAlraLioHostService, AlraLioHostService>()
                .AddSingleton<IAutoUpdateService, AutoUpdateService>();

            return services;
        }

        public static IServiceCollection AddAutoUpdateDevelopmentServices(this IServiceCollection service)
        {
            // Replace removes the first IAgentUpdateJob registration and adds this instance, so
            // each resolution returns that one object. If it ran first, the later AddScoped would
            // add AgentUpdateJob again and resolution would pick that last registration.
            service.Replace(new ServiceDescriptor(typeof(IAgentUpdateJob), Singleton<NullAgentUpdateJob>.Instance));
            return service;
        }
    }
}
