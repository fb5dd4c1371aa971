/*
 * Runs the report generator as a console process. It parses the command-line arguments, registers
 * services from them, and runs the exporter to completion. It then prints one JSON-serialized
 * ReportOutputDto to standard output: FilePath on success, or ErrorMessage when anything inside
 * the try throws.
 */
using System.Text.Json;
using AlraLio.Report.Generator;
using AlraLio.Report.Generator.IoC;
using AlraLio.Domain.Reports.Dtos;
using AlraLio.Domain.Reports.Parameters;
using AlraLio.Report.Generator.Reports.Exporters;
using Microsoft.Extensions.DependencyInjection;

internal class Program
{
    private static void Main(string[] args)
    {
        ReportOutputDto? output = null;

        try
        {
            ReportGeneratorParameters parameters = ReportGeneratorParametersParser.Parse(args);

            IServiceCollection services = new ServiceCollection().AddServices(parameters);
            IServiceProvider serviceProvider = services.BuildServiceProvider();
            IReportExporterService service = serviceProvider.GetRequiredService<IReportExporterService>();

            // Wait blocks on the async run, and a failure surfaces wrapped in an
            // AggregateException. That is why the catch also reports the inner exception's
            // message, which holds the actual cause.
            service.Run().Wait();

            output = new ReportOutputDto { FilePath = parameters.ReportFilePath };
        }
        catch (Exception e)
        {
            var innerExceptionMessage = e.InnerException?.Message ?? string.Empty;

            var exceptionMessage = string.IsNullOrWhiteSpace(innerExceptionMessage) ? string.Empty : $"Detalhes: {innerExceptionMessage}";

            output = new ReportOutputDto
            {
                ErrorMessage = $"Ocorreram erros durante a geração do relatório. Erro: {e.Message}. {exceptionMessage}"
            };
        }

        Console.WriteLine(JsonSerializer.Serialize(output));
    }
}
