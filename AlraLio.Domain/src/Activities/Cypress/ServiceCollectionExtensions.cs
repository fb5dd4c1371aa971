/*
 * Registers the Cypress activity types with the dependency injection container in two groups. One
 * method adds the activity builder, its validations and the serialization loader. The other adds
 * the execution engine and the services it relies on, from command building and process running to
 * workspace, report and environment file handling. Every registration is transient, so each
 * resolution yields a fresh object; this matters for stateful helpers such as the command builder,
 * which keeps arguments between calls.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.Activities;
using AlraLio.Domain.Activities.Cypress.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Engine;
using AlraLio.Domain.Activities.Cypress.Serialization;
using AlraLio.Domain.Activities.Cypress.Services;
using AlraLio.Domain.Activities.Cypress.Validations;
using AlraLio.Domain.Credentials.GitRepository.Services;
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.Cypress
{
    internal static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Covers the activity definition side only; the services needed to run an activity are
        /// added separately by AddCypressModuleEngine.
        /// </summary>
        internal static IServiceCollection AddCypressModule(this IServiceCollection services)
        {
            // Builders
            services.AddTransient<CypressActivityBuilder>();

            // Validations
            services.AddTransient<CypressActivityEnvironmentParamsValidation>();
            services.AddTransient<CypressActivitySpecFilesValidation>();
            services.AddTransient<CypressActivityParametersRequiredValidation>();
            services.AddTransient<CypressActivityLocalPathValidation>();

            // Serialization
            services.AddTransient<CypressActivitySerializationLoader>();

            return services;
        }


        internal static IServiceCollection AddCypressModuleEngine(this IServiceCollection services)
        {
            // Engine
            services.AddTransient<IActivityEngine<CypressActivity>, CypressActivityEngine>();
            // The concrete engine is registered as well as its interface, so it can be resolved
            // either way; being transient, the two resolutions return separate instances.
            services.AddTransient<CypressActivityEngine>();

            // Cypress Command
            services.AddTransient<ICypressCommandBuilder, CypressCommandBuilder>();
            // The factory receives its own transient command builder, so the builder's mutable
            // state is not shared with other consumers.
            services.AddTransient<ICypressCommandFactory, CypressCommandFactory>();

            // Cypress Dependencies
            services.AddTransient<ICypressDependenciesPreparer, CypressDependenciesPreparer>();

            // Cypress Execution
            services.AddTransient<ICypressExecutor, CypressExecutor>();
            services.AddTransient<ICypressProcessRunner, CypressProcessRunner>();

            // Cypress Workspace
            services.AddTransient<ICypressWorkingDirectoryManager, CypressWorkingDirectoryManager>();
            services.AddTransient<ICypressWorkingDirectoryProvider, LocalCypressWorkingDirectoryProvider>();
            // Two implementations share one interface: resolving an IEnumerable of providers
            // returns both, local first then Git, while resolving a single provider returns the
            // last registration, the Git one.
            services.AddTransient<ICypressWorkingDirectoryProvider, GitCypressWorkingDirectoryProvider>();

            // Cypress Execution Reporting
            services.AddTransient<ICypressReportProcessor, CypressReportProcessor>();
            services.AddTransient<ICypressReportReader, CypressReportReader>();
            services.AddTransient<ICypressErrorTranslator, CypressErrorTranslator>();

            // Cypress Test Variables
            services.AddTransient<ICypressEnvironmentFileWriter, CypressEnvironmentFileWriter>();

            // Cypress Report Merging
            services.AddTransient<ICypressReportMerger, CypressReportMerger>();

            // Cypress Helper Services
            services.AddTransient<IFileSystem, FileSystem>();
            services.AddTransient<IGitUrlTokenInjector, GitUrlTokenInjector>();

            return services;
        }
    }
}
