/*
 * Checks the RM SOAP request handler and the recent-executions searcher against a one-request
 * local server. ExecuteAsync either returns the raw reply or turns specific RM faults into typed
 * exceptions with fixed messages. SearchAsync sends an OData $filter covering one calendar day,
 * and the test reads that filter back from the request.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Tests;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Services;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Engine.Rm.Tests
{
    public class RmHostRequestTests
    {
        private const string Envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>{0}</s:Body></s:Envelope>";

        /// <summary>
        /// Builds a fresh provider per call, registering the SOAP engine the RM services depend on.
        /// </summary>
        private static T Get<T>() => new ServiceCollection().AddEngineSoap().AddEngineRm().BuildServiceProvider().GetRequiredService<T>();

        /// <summary>
        /// A successful reply comes back as the raw envelope text. A 500 fault of "404 Not Found"
        /// on GetJobParams becomes InvalidOperationException ending in "12.1.2506". A 401 becomes
        /// UnauthorizedAccessException, with the fault text appended to a fixed hint.
        /// </summary>
        [Theory]
        [InlineData("urn:ReadRecord", 200, "<ReadRecordResult>ok</ReadRecordResult>", null, "<ReadRecordResult>ok</ReadRecordResult>")]
        [InlineData("urn:GetJobParams", 500, "<s:Fault><faultstring>404 Not Found</faultstring></s:Fault>", typeof(InvalidOperationException), "12.1.2506")]
        [InlineData("urn:ReadRecord", 401, "<s:Fault><faultstring>Unauthorized</faultstring></s:Fault>", typeof(UnauthorizedAccessException), "Verifique se o DefaultDB está devidamente configurado no seu ambiente. Unauthorized")]
        public async Task ExecuteAsync_ReturnsTheReply_OrMapsTheRmError(string action, int status, string body, Type error, string expected)
        {
            var url = LocalServer.Serve(ctx => LocalServer.Write(ctx, status, string.Format(Envelope, body)));
            // The call starts before the branch and is awaited on either path.
            Task<string> call = Get<IRMSoapRequestHandler>().ExecuteAsync(new RMSoapRequestInput { RMHostUrl = url, Action = action, Envelope = string.Format(Envelope, "<Op/>") });

            if (error == null)
            {
                Assert.Contains(expected, await call);
                return;
            }
            // This ThrowsAsync overload requires the exact exception type, not a subclass.
            var ex = await Assert.ThrowsAsync(error, () => call);
            Assert.EndsWith(expected, ex.Message);
        }

        [Fact]
        public async Task SearchAsync_AsksForTodaysExecutionsInBrazilianTime()
        {
            string query = null;
            var url = LocalServer.Serve(ctx =>
            {
                query = ctx.Request.QueryString["$filter"];
                return LocalServer.Write(ctx, 200, "{\"hasNext\":false,\"items\":[{\"executionId\":7}]}");
            });
            // The expected date is taken in America/Sao_Paulo, so it matches the searcher's window
            // even when the UTC date has already moved on.
            var today = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/Sao_Paulo").Date;

            // The URL from Serve ends with a slash, which is trimmed before it is passed as the
            // host URL.
            var items = await Get<IRMRecentExecutedProcessesSearcher>().SearchAsync(new RMLastExecutedProcessesSearchInput { RmHostUrl = url.TrimEnd('/'), PageSize = 5 });

            // A half-open window from today up to, but excluding, tomorrow, with both dates
            // formatted yyyy-MM-dd.
            Assert.Equal($"startedDate ge {today:yyyy-MM-dd} and startedDate lt {today.AddDays(1):yyyy-MM-dd}", query);
            Assert.Equal(7, items.Single().ExecutionId);
        }
    }
}
