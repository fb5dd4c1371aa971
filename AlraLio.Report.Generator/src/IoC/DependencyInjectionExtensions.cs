/*
 * Registers the report generator's services on a ServiceCollection and returns the same
 * collection, so calls can be chained. The exporter and file and asset access are singletons. The
 * PDF builders, fetcher and batch iterator are scoped and get one instance per scope, which
 * matters because the header builder keeps the section, table and paragraph it was prepared with
 * across later calls.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Reports.Parameters;
using AlraLio.Engine.GraphQL;
using AlraLio.Report.Generator.IO;
using AlraLio.Report.Generator.Reports.Builders;
using AlraLio.Report.Generator.Reports.Exporters;
using AlraLio.Report.Generator.Reports.Fetchers;
using AlraLio.Report.Generator.Reports.Iterators;

namespace AlraLio.Report.Generator.IoC
{
    public static class DependencyInjectionExtensions
    {
        public static ServiceCollection AddServices(this ServiceCollection services, ReportGeneratorParameters parameters)
        {
            services.AddSingleton<IReportExporterService, ReportExporterService>();
            services.AddSingleton<IFileManager, FileManager>();
            services.AddSingleton<IAssetManager, AssetManager>();
            services.AddScoped<IReportBuilder, PdfSharpReportBuilder>();
            services.AddScoped<IPdfSharpReportHeaderBuilder, PdfSharpReportHeaderBuilder>();
            services.AddScoped<IPdfSharpReportDetailedExecutionsBuilder, PdfSharpReportDetailedExecutionsBuilder>();
            services.AddScoped<IHostApiFetcher, HostApiFetcher>();
            services.AddScoped<IReportGraphProjectBatchIterator, ReportGraphProjectBatchIterator>();

            // Adds the engine's GraphQL services through the extension from the referenced engine
            // library.
            services.AddEngineGraphQL();

            // Inject the parameters as a singleton to be able to access them in all services.
            services.AddSingleton(parameters);

            return services;
        }
    }
}
