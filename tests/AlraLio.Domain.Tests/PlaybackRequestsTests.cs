/*
 * Starts an HttpListener on a free loopback port and serves it from a background loop that records
 * each request path in _hits. HTTP and SOAP request activities are then built against it. The
 * tests check which paths were hit and what status and results reached the Host. A second free
 * port with nothing listening gives a request that cannot connect. RunAsync returns only the
 * status part of each pushed update, so the SOAP test reads test results straight from
 * _domain.Api.Updates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Http.Builders;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.Soap.Builders;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Tests
{
    /// <summary>HTTP and SOAP request activities run by the Agent's playback engine against a local listener.</summary>
    public class PlaybackRequestsTests : IDisposable
    {
        /// <summary>
        /// A SOAP AddResponse, sent with status 200.
        /// </summary>
        private const string Reply = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><AddResponse xmlns=\"urn:calc\"><AddResult>5</AddResult></AddResponse></s:Body></s:Envelope>";
        /// <summary>
        /// A SOAP fault, sent with status 500.
        /// </summary>
        private const string Fault = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>Unknown operation</faultstring></s:Fault></s:Body></s:Envelope>";

        private readonly DomainFixture _domain = new DomainFixture();
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url, _down;
        /// <summary>
        /// The serve loop and the assertions run on different threads. The queue keeps arrival
        /// order, so Assert.Equal on it checks the order of requests as well.
        /// </summary>
        private readonly ConcurrentQueue<string> _hits = new ConcurrentQueue<string>();

        public PlaybackRequestsTests()
        {
            // HttpListener prefixes must end in "/", hence the trailing slash.
            _url = $"http://127.0.0.1:{FreePort()}/";
            // A port nobody listens on: the request fails to connect.
            _down = $"http://127.0.0.1:{FreePort()}/";
            _listener.Prefixes.Add(_url);
            _listener.Start();
            // Started after Start, so IsListening is already true when the loop first checks it.
            Task.Run(ServeAsync);
        }

        public void Dispose()
        {
            _listener.Close();
            _domain.Dispose();
        }

        /// <summary>
        /// Binds port 0, reads the port the OS assigned, then releases it. The port is only known
        /// to be free at that moment.
        /// </summary>
        private static int FreePort()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        /// <summary>"/soap" answers a fault to a Divide and a reply otherwise; the rest "ok".</summary>
        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                // Requests are served one at a time: the next context is awaited only after the
                // current response is closed.
                var context = await _listener.GetContextAsync();
                var path = context.Request.Url.AbsolutePath;
                _hits.Enqueue(path);
                // The body is read before choosing the answer because the SOAP operation is
                // recognised by its text.
                var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
                // For example, a POST to /soap whose body holds <Divide> gets (500, Fault), while
                // /first gets (200, "ok").
                var (status, answer) = path != "/soap" ? (200, "ok") : body.Contains("Divide") ? (500, Fault) : (200, Reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml";
                var bytes = Encoding.UTF8.GetBytes(answer);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        }

        private static T Get<T>(IServiceProvider sp) => sp.GetRequiredService<T>();

        /// <summary>Runs the activity as the Agent's job (DomainFixture.RunAsync); returns what reached the Host's log.</summary>
        private async Task<List<UpdatePlaybackLogStatusBag>> RunAsync(Activity activity)
        {
            await _domain.RunAsync(activity.Id);

            // Keeps only the Status part of each update, in push order.
            return _domain.Api.Updates.Select(x => x.Status).ToList();
        }

        [Theory]
        [InlineData(ActivityConditionalBehaviorBasic.Error, new[] { "/first" }, PlaybackLogStatusFlagDto.Failed)]
        [InlineData(ActivityConditionalBehaviorBasic.Log, new[] { "/first", "/third" }, PlaybackLogStatusFlagDto.Completed)]
        [InlineData(ActivityConditionalBehaviorBasic.Alert, new[] { "/first", "/third" }, PlaybackLogStatusFlagDto.Completed)]
        public async Task HttpRequests_OnRequestFail_ErrorStopsAndFails_LogAndAlertGoOnRecordingTheFailure(ActivityConditionalBehaviorBasic onFail, string[] sent, PlaybackLogStatusFlagDto status)
        {
            var activity = _domain.InScope(sp => Get<IActivityManager<HttpRequestsActivity, HttpRequestsActivityBuilder>>(sp).Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName("http").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1.0").WithDescription("http");
                foreach (var path in new[] { "first", "down", "third" })
                    b.AddRequest(r => { r.Alias = path; r.Url = (path == "down" ? _down : _url) + path; r.Timeout = 10; });
                b.SetOnRequestFail(onFail);
            }));

            var pushed = await RunAsync(activity);

            Assert.Equal(sent, _hits);
            Assert.Equal(status, pushed.Last(x => x.CurrentStatus.HasValue).CurrentStatus);
            var failure = "Requisição \"down\" falhou.";
            // Only Alert records the failure as an alert.
            Assert.Equal(onFail == ActivityConditionalBehaviorBasic.Alert, pushed.SelectMany(x => x.AddAlerts).Any(x => x.Message.StartsWith(failure)));
            // Only Log records it as a stage, at Step 2, the position of "down" among the three
            // requests.
            Assert.Equal(onFail == ActivityConditionalBehaviorBasic.Log, pushed.SelectMany(x => x.AddStages).Any(x => x.Step == 2 && x.Message.StartsWith(failure)));
        }

        [Theory]
        [InlineData("Add", PlaybackLogTestResultFlagDto.Success)]
        [InlineData("Divide", PlaybackLogTestResultFlagDto.Error)]
        public async Task SoapRequest_ExpectingStatus200_PassesOnTheReply_AndFailsOnAFault(string operation, PlaybackLogTestResultFlagDto result)
        {
            var activity = _domain.InScope(sp => Get<IActivityManager<SoapRequestsActivity, SoapRequestsActivityBuilder>>(sp).Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName("soap").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1.0").WithDescription("soap");
                // With 200 expected, Add's 200 reply yields Success and Divide's 500 fault yields
                // Error.
                b.AddRequest(r => r.WithEndpoint(_url + "soap").WithTimeout(10).WithExpectedResponseStatusCode(200).WithPlainSoapMessage(m =>
                {
                    m.Action = "urn:calc/" + operation;
                    m.Envelope = $"<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><{operation} xmlns=\"urn:calc\"><a>2</a><b>3</b></{operation}></s:Body></s:Envelope>";
                }));
            }));

            var pushed = await RunAsync(activity);

            // Exactly one request reaches the listener, whichever operation is sent.
            Assert.Equal(new[] { "/soap" }, _hits);
            // A fault only fails the test result; the run itself still completes.
            Assert.Equal(PlaybackLogStatusFlagDto.Completed, pushed.Last(x => x.CurrentStatus.HasValue).CurrentStatus);
            Assert.Equal(result, _domain.Api.Updates.Last(x => x.Tests.Result.HasValue).Tests.Result);
        }
    }
}
