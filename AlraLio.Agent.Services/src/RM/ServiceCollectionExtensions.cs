/*
 * Registers the RM engine's services, then the agent's RM services. The engine registration runs
 * first. Each agent service is transient, so every resolution creates a new instance, and none of
 * them share state through the container.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.RM.Services;

namespace AlraLio.Agent.Services.Rm
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddRmModule(this IServiceCollection services)
        {
            Engine.Rm.ServiceCollectionExtensions.AddEngineRm(services);

            services.AddTransient<IRmProcessesSearcher, RmProcessesSearcher>();
            services.AddTransient<IRmReadRecordService, RmReadRecordService>();
            services.AddTransient<IRmProcessRequestService, RmProcessRequestService>();
            services.AddTransient<IRmGetSchemaService, RmGetSchemaService>();
            services.AddTransient<IRmReadViewService, RmReadViewService>();
            services.AddTransient<IRmHostConnectionTester, RmHostConnectionTester>();
            services.AddTransient<IBrokerDataReaderService, BrokerDataReaderService>();

            return services;
        }
    }
}
