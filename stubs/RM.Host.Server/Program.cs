// Stand-in for the vendor's application server (RM.Host, not to be had here), answering what AlraLio.Engine.Rm
// and AlraLio.Agent.Services send, with Basic authentication (--user, --password; both "mestre" unless given):
//   SOAP  POST wsDataServer/IwsDataServer: GetSchema, ReadView, ReadRecord, SaveRecord, DeleteRecordByKey
//   SOAP  POST wsProcess/IwsProcess: GetJobParams, ExecuteWithXmlParams
//   REST  GET RMSRestDataServer/getAvailableServices, GET RMSRestDataServer/service/{descriptor} (WADL)
//   REST  GET api/framework/v1/jobExecution?query.order=&query.pageSize=&$filter=
// Start: dotnet run --project stubs/RM.Host.Server -- --urls http://127.0.0.1:8051
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RM.Host.Server;

public static class RmHostServer
{
    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Tns = "http://www.valrelin.com/";
    private static readonly XNamespace Wadl = "http://wadl.dev.java.net/2009/02";

    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var app = builder.Build();
        var store = new RmStore();
        var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{app.Configuration["user"] ?? "mestre"}:{app.Configuration["password"] ?? "mestre"}"));

        app.Use(async (context, next) =>
        {
            if (context.Request.Headers.Authorization.ToString() == "Basic " + credentials)
            {
                await next();
                return;
            }
            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            if (context.Request.Method == "POST")
                await WriteXml(context, Fault("Unauthorized"));
            else
                await context.Response.WriteAsync("Unauthorized");
        });

        app.MapPost("/wsDataServer/IwsDataServer", context => HandleSoap(context, (operation, body) => operation switch
        {
            "GetSchema" => store.GetSchema(Arg(body, "DataServerName")),
            "ReadView" => store.ReadView(Arg(body, "DataServerName"), Arg(body, "Filtro")),
            "ReadRecord" => store.ReadRecord(Arg(body, "DataServerName"), Arg(body, "PrimaryKey")),
            "SaveRecord" => store.SaveRecord(Arg(body, "DataServerName"), Arg(body, "XML")),
            "DeleteRecordByKey" => store.DeleteRecordByKey(Arg(body, "DataServerName"), Arg(body, "PrimaryKey")).ToString(),
            _ => null
        }));

        app.MapPost("/wsProcess/IwsProcess", context => HandleSoap(context, (operation, body) => operation switch
        {
            "GetJobParams" => store.GetJobParams(long.Parse(Arg(body, "jobId")), long.Parse(Arg(body, "execId"))).ToString(),
            "ExecuteWithXmlParams" => store.ExecuteWithXmlParams(Arg(body, "ProcessServerName"), Arg(body, "strXmlParams")) > 0 ? "1" : "0",
            _ => null
        }));

        app.MapGet("/RMSRestDataServer/getAvailableServices", () => store.DataServers.GroupBy(d => d.Service)
            .Select(g => new { name = g.Key, description = string.Join(", ", g.Select(d => d.Name)), descriptor = "/RMSRestDataServer/service/" + g.Key }));

        app.MapGet("/RMSRestDataServer/service/{descriptor}", (HttpContext context, string descriptor) =>
        {
            var dataServers = store.DataServers.Where(d => string.Equals(d.Service, descriptor, StringComparison.OrdinalIgnoreCase)).ToList();
            if (dataServers.Count == 0)
                return Results.NotFound($"Serviço '{descriptor}' não encontrado.");
            var wadl = new XElement(Wadl + "application",
                new XElement(Wadl + "resources", new XAttribute("base", $"{context.Request.Scheme}://{context.Request.Host}/RMSRestDataServer/service/{descriptor}"),
                    dataServers.Select(d => new XElement(Wadl + "resource", new XAttribute("path", "/" + d.Name),
                        new XElement(Wadl + "method", new XAttribute("name", "GET"), new XAttribute("id", "ReadView")),
                        new XElement(Wadl + "resource", new XAttribute("path", "/{primaryKey}"),
                            new XElement(Wadl + "method", new XAttribute("name", "GET"), new XAttribute("id", "ReadRecord")))))));
            return Results.Content(wadl.ToString(), "application/xml");
        });

        app.MapGet("/api/framework/v1/jobExecution", (HttpRequest request) =>
        {
            var filter = Regex.Match(request.Query["$filter"].ToString(), @"startedDate ge (\S+) and startedDate lt (\S+)");
            DateTime? Date(int group) => filter.Success ? DateTime.Parse(filter.Groups[group].Value, CultureInfo.InvariantCulture) : null;
            var pageSize = int.TryParse(request.Query["query.pageSize"], out var size) ? size : 20;
            var found = store.SearchExecutions(Date(1), Date(2), request.Query["query.order"] != "startedDate");
            return new
            {
                hasNext = found.Count > pageSize,
                items = found.Take(pageSize).Select(e => new { executionId = e.ExecutionId, jobScheduleId = e.JobId, status = e.Status, startedDate = e.StartedDate.ToString("s"), processName = e.ProcessName })
            };
        });

        return app;
    }

    /// <summary>
    /// Answers with "{Operation}Response/{Operation}Result" holding the result as text, or with
    /// a fault (HTTP 500) when the operation fails or the service has no such operation.
    /// </summary>
    private static async Task HandleSoap(HttpContext context, Func<string, XElement, string> run)
    {
        XElement document;
        try
        {
            var body = (await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted)).Root?.Element(Soap + "Body")?.Elements().FirstOrDefault()
                ?? throw new InvalidOperationException("O envelope SOAP não tem operação.");
            var operation = body.Name.LocalName;
            var result = run(operation, body) ?? throw new InvalidOperationException($"A operação '{operation}' não existe neste serviço.");
            document = Envelope(new XElement(Tns + operation + "Response", new XElement(Tns + operation + "Result", result)));
        }
        catch (Exception ex)
        {
            context.Response.StatusCode = StatusCodes.Status500InternalServerError;
            document = Fault(ex.Message);
        }
        await WriteXml(context, document);
    }

    private static string Arg(XElement operation, string name) => operation.Element(Tns + name)?.Value;

    private static XElement Envelope(XElement body) =>
        new(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", body));

    private static XElement Fault(string message) =>
        Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", message)));

    private static Task WriteXml(HttpContext context, XElement document)
    {
        context.Response.ContentType = "text/xml; charset=utf-8";
        return context.Response.WriteAsync(document.ToString(SaveOptions.DisableFormatting));
    }
}
