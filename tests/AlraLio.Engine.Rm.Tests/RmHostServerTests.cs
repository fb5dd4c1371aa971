/*
 * Runs an RM.Host server built from RmHostServer inside the test process and drives the engine's
 * RM services against it over HTTP. The fixture starts one server per test class on a free
 * loopback port with credentials u/p, and every request here sends those credentials. The tests
 * read a record as a DataSet, save an edited record and read it back, list a service's broker data
 * servers and list the host's services.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Rm.RmBroker;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.DataServers.Services;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;
using RM.Host.Server;

namespace AlraLio.Engine.Rm.Tests
{
    /// <summary>The RM.Host stand-in, started in this process on 127.0.0.1 and a free port.</summary>
    public sealed class RmHostFixture : IAsyncLifetime
    {
        private WebApplication _app;

        public string Url { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 lets Kestrel pick a free port. The user and password given here are the ones
            // every test sends.
            _app = RmHostServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--user", "u", "--password", "p" });
            await _app.StartAsync();
            // The bound address is known only after StartAsync, and the single --urls entry yields
            // one URL.
            Url = _app.Urls.Single();
        }

        public Task DisposeAsync() => _app.DisposeAsync().AsTask();
    }

    /// <summary>
    /// IClassFixture shares one server across all tests in this class, so a record saved by one
    /// test stays changed for later ones.
    /// </summary>
    public class RmHostServerTests : IClassFixture<RmHostFixture>
    {
        private readonly string _url;

        public RmHostServerTests(RmHostFixture host) => _url = host.Url;

        private static T Get<T>() => new ServiceCollection().AddEngineSoap().AddEngineRm().BuildServiceProvider().GetRequiredService<T>();

        /// <summary>
        /// Only the primary key varies. Context, data server and credentials are fixed for every
        /// read.
        /// </summary>
        private Task<string> ReadRecordAsync(string key) => Get<IRMDataServerReadRecordService>().ReadRecordAsync(new ReadDataServerRecordInput
        {
            RmHostUrl = _url, DataServerName = "FinCFODataBR", PrimaryKey = key, Context = "CODCOLIGADA=1", Username = "u", Password = "p"
        });

        [Fact]
        public async Task ReadRecord_ReturnsTheRecordAsADataSet()
        {
            var dataSet = Get<IRMHostReadRecordDataSetParser>().Parse(await ReadRecordAsync("1;C00002"));

            // The FCFO table must hold exactly one row for the key read.
            Assert.Equal("Bruno Lima", dataSet.Tables["FCFO"].Rows.Cast<System.Data.DataRow>().Single()["NOMEFANTASIA"]);
        }

        [Fact]
        public async Task SaveRecord_OfAReadRecord_IsReadBack()
        {
            // The record read back is edited in place and sent as the record data of a save
            // request.
            var record = Get<IRMReadRecordXmlExtractor>().ExtractRecordData(await ReadRecordAsync("2;C00001"));
            record.Element("FCFO").SetElementValue("CIDADE", "Natal");
            var request = Get<IRMDataServerRequestBuilder>().SaveRecord(new RmDataServerSaveRecordRequestInput { RMHostUrl = _url, DataServerName = "FinCFODataBR", Context = "CODCOLIGADA=2", RecordData = record }).Build();

            // The built request supplies the endpoint, action and envelope, so the SOAP handler
            // only adds the credentials.
            var saved = await Get<IRMSoapRequestHandler>().ExecuteAsync(new RMSoapRequestInput { RMHostUrl = request.SoapEndpoint, Action = request.Action, Envelope = request.Envelope, Username = "u", Password = "p" });

            Assert.Contains("2;C00001", saved);
            // Reading the record again shows that the server kept the change.
            Assert.Equal("Natal", Get<IRMReadRecordXmlExtractor>().ExtractRecordData(await ReadRecordAsync("2;C00001")).Element("FCFO").Element("CIDADE").Value);
        }

        [Fact]
        public async Task GetServersFromApi_ListsTheBrokerDataServersOfAService()
        {
            var servers = await Get<IRmBrokerReader>().GetServersFromApiAsync(_url, "/financeiro", "u", "p");

            Assert.Equal(new[] { "FinCFODataBR" }, servers.Select(s => s.Name));
        }

        [Fact]
        public async Task GetAvailableServices_NamesAndSortsTheHostsServices()
        {
            var services = await Get<IRmAvailableServicesReader>().GetAvailableServicesAsync(new AgentGetRmAvailableServicesInput { RmHostUrl = _url, Username = "u", Password = "p" });

            // Worked example: each service is shown as "DisplayName/Descriptor", and the expected
            // order is alphabetical by display name.
            Assert.Equal(new[] { "Gestão Financeira/financeiro", "Módulo Global/globais" }, services.Select(s => $"{s.DisplayName}/{s.Descriptor}"));
        }
    }
}
