/*
 * Checks the SOAP handler against a one-request local server: what it sends on the wire and how it
 * parses the reply. Each request is posted with a text/xml body and the WSDL query stripped from
 * the endpoint. SOAPAction and Basic credentials are sent only when an action and credentials are
 * given. Any reply, including a 500 fault, comes back as a parsed XML document with its status.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Engine.Soap.Http;
using AlraLio.Engine.Tests;

namespace AlraLio.Engine.Soap.Tests
{
    public class HttpSoapRequestHandlerTests
    {
        private const string Envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>{0}</s:Body></s:Envelope>";

        /// <summary>
        /// Builds a fresh provider per call, registering only the SOAP engine.
        /// </summary>
        private static ISoapRequestHandler Handler() =>
            new ServiceCollection().AddEngineSoap().BuildServiceProvider().GetRequiredService<ISoapRequestHandler>();

        [Fact]
        public async Task ExecuteAsync_PostsTheEnvelopeWithActionAndCredentials_AndParsesTheReply()
        {
            string seen = null;
            var url = LocalServer.Serve(async ctx =>
            {
                var h = ctx.Request.Headers;
                seen = $"{ctx.Request.HttpMethod} {ctx.Request.Url.PathAndQuery} {h["SoapAction"]} {h["Authorization"]} {h["Content-Type"]} "
                    + await new StreamReader(ctx.Request.InputStream).ReadToEndAsync();
                await LocalServer.Write(ctx, 200, string.Format(Envelope, "<PingResponse>pong</PingResponse>"));
            });
            var envelope = string.Format(Envelope, "<Ping/>");

            var response = (IHttpSoapResponseResource)await Handler().ExecuteAsync(new SoapRequestInput
            {
                Endpoint = url + "svc?WSDL", Timeout = 30, Username = "u", Password = "p",
                Message = new SoapRequestInputMessage { Action = "urn:Ping", Envelope = envelope }
            });

            // The action arrives quoted, the Authorization header is Basic built from Username and
            // Password, and the content type is SOAP 1.1's text/xml with UTF-8.
            Assert.Equal($"POST /svc \"urn:Ping\" Basic dTpw text/xml; charset=utf-8 {envelope}", seen);
            Assert.Equal((200, "pong"), (response.StatusCode, response.Document.Descendants("PingResponse").Single().Value));
        }

        [Fact]
        public async Task ExecuteAsync_ReturnsTheFaultWithItsFailureStatus_SendingNoActionNorCredentials()
        {
            string seen = null;
            var url = LocalServer.Serve(ctx =>
            {
                // A missing header reads as null and prints as empty, so "|" means neither header
                // was sent.
                seen = $"{ctx.Request.Headers["SoapAction"]}|{ctx.Request.Headers["Authorization"]}";
                return LocalServer.Write(ctx, 500, string.Format(Envelope, "<s:Fault><faultcode>s:Server</faultcode><faultstring>Boom</faultstring></s:Fault>"));
            });

            var response = (IHttpSoapResponseResource)await Handler().ExecuteAsync(new SoapRequestInput
            {
                Endpoint = url, Timeout = 30, Message = new SoapRequestInputMessage { Envelope = string.Format(Envelope, "<Ping/>") }
            });

            Assert.Equal("|", seen);
            // A 500 fault does not throw. It returns its status, a false success flag and the
            // parsed faultstring.
            Assert.Equal((500, false, "Boom"), (response.StatusCode, response.IsSuccessStatusCode, response.Document.Descendants("faultstring").Single().Value));
        }
    }
}
