/*
 * Registers the RM engine's managers, parsers, builders and SOAP and HTTP services in a dependency
 * injection container, so consumers can resolve them by interface. Singletons are shared for the
 * container's lifetime, while transients are created anew on each resolution.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Rm.Builders;
using AlraLio.Engine.Rm.RmBroker;
using AlraLio.Engine.Rm.RMExe;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Services;
using AlraLio.Engine.Rm.RMHost.Processes.Services;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Engine.Rm
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the same collection, so further registrations can be chained after this call.
        /// </summary>
        public static IServiceCollection AddEngineRm(this IServiceCollection services)
        {
            // Several interfaces are written with partial namespace paths such as RMHost.Services,
            // which resolve relative to the enclosing AlraLio.Engine.Rm namespace. The request
            // builders and SOAP handler are transient, so each resolution of the process reader
            // gets its own builder and handler instances, and nothing a builder holds between
            // GetJobParams and Build is shared with other consumers.
            return services
                .AddSingleton<IServiceManager, ServiceManager>()
                .AddSingleton<IRMHostConfigManager, RMHostConfigManager>()
                .AddSingleton<IRMProductManager, RMProductManager>()
                .AddSingleton<IAliasFileManager, AliasFileManager>()
                .AddSingleton<IRMExeConfigManager, RMExeConfigManager>()
                .AddSingleton<IDefaultDbManager, DefaultDbManager>()
                .AddSingleton<IRmAvailableServicesMapper, RmAvailableServicesMapper>()
                .AddSingleton<IRMHostReadRecordDataSetParser, RMHostReadRecordDataSetParser>()
                .AddTransient<RMHost.Services.IRmAvailableServicesReader, RmAvailableServicesReader>()
                .AddTransient<RMHost.Processes.Services.IRMProcessGetJobParamsXmlParser, RMProcessGetJobParamsXmlParser>()
                .AddTransient<IRMSoapRequestHandler, RMSoapRequestHandler>()
                .AddTransient<RMHost.Processes.Services.IRMRecentExecutedProcessesSearcher, RMRecentExecutedProcessesSearcher>()
                .AddTransient<RMHost.DataServers.Services.IRMReadRecordXmlExtractor, RMReadRecordXmlExtractor>()
                .AddTransient<IRmWadlParser, RmWadlParser>()
                .AddTransient<IRmBrokerReader, RmBrokerReader>()
                .AddSingleton<IRMHostConfigBuilder, RMHostConfigBuilder>()
                .AddSingleton<IRMExeConfigBuilder, RMExeConfigBuilder>()
                .AddTransient<IRMProcessRequestBuilder, RMProcessRequestBuilder>()
                .AddTransient<IRMDataServerRequestBuilder, RMDataServerRequestBuilder>()
                .AddTransient<RMHost.Processes.Services.IRMProcessReaderService, RMProcessReaderService>()
                .AddTransient<RMHost.DataServers.Services.IRMDataServerReadRecordService, RMDataServerReadRecordService>()
                .AddTransient<IRMSoapEnvelopeParser, RMSoapEnvelopeParser>()
                .AddSingleton<RMExe.IRMExeWinFormsPluginsManager, RMExeWinFormsPluginsManager>();
        }
    }
}
