/*
 * Registers the RM module in dependency injection. It calls the engine's RM registration first. It
 * then adds the GraphQL input and output graph types and the mutation as singletons. The RM host
 * services are added as transient mappings from interface to implementation. The method is chained
 * from an IServiceCollection and returns that same collection, so further registrations can
 * follow.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Rm;
using AlraLio.Host.Services.RM;
using AlraLio.Host.Services.RM.Services;
using AlraLio.Host.Services.RM.Types;
using AlraLio.Host.Services.RM.Inputs;

namespace AlraLio.Host.Services.Rm;

internal static class ServiceCollectionExtensions
{
    internal static IServiceCollection AddRmModule(this IServiceCollection services)
    {
        services.AddEngineRm();

        // Each graph type is registered as a singleton, so a single instance is shared by every
        // request.
        services.AddSingleton<SoapMessageInput>()
                .AddSingleton<RmGenerateSoapActivityInput>()
                .AddSingleton<TestSoapRequestInputType>()
                .AddSingleton<SoapMessageInputType>();

        services.AddSingleton<RmGenerateSoapActivityResponseType>()
                .AddSingleton<RmSoapTestResultType>();

        // With transient registration, every resolution of these interfaces gets its own new
        // instance.
        services.AddTransient<IRmAvailableServicesService, RmAvailableServicesService>();
        services.AddTransient<IRmGetDeleteRecordXmlResultService, RmGetDeleteRecordXmlResultService>();
        services.AddTransient<IRmGetSaveRecordXmlResultService, RmGetSaveRecordXmlResultService>();
        services.AddTransient<IRmPrimaryKeyExtractor, RmPrimaryKeyExtractor>();
        services.AddTransient<IRmDataServerRecordsService, RmDataServerRecordsService>();
        services.AddTransient<IRmFilterQueryBuilder, RmFilterQueryBuilder>();
        services.AddTransient<IRmSoapRequestTester, RmSoapRequestTester>();
        services.AddTransient<IRmProcessRequestService, RmProcessRequestService>();
        services.AddTransient<IRmXmlToJsonConverter, RmXmlToJsonConverter>();
        services.AddTransient<IRmProcessesSearcher, RmProcessesSearcher>();
        services.AddTransient<IRmSchemaFieldExtractor, RmSchemaFieldExtractor>();
        services.AddTransient<IRmGetFilterParamsService, RmGetFilterParamsService>();
        services.AddTransient<IRmReadViewService, RmReadViewService>();
        services.AddTransient<IRmHostConnectionTester, RmHostConnectionTester>();
        services.AddTransient<IRmBrokerDataHandler, RmBrokerDataHandler>();

        // As a singleton, the mutation receives its manager and tester once, at construction, and
        // keeps them.
        services.AddSingleton<RmModuleMutation>();

        return services;
    }
}
