/*
 * Sends a SOAP message as an HTTP POST through the injected HTTP handler and turns the reply into
 * a response resource. ExecuteAsync first trims a trailing ?wsdl from the endpoint. It then builds
 * Accept and optional SoapAction headers, adds basic credentials when a username or password is
 * set, and parses any non-empty reply body as XML. The explicit ISoapRequestHandler method
 * delegates to the same path, so both interfaces behave alike.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using AlraLio.Abstractions.Extensions;
using AlraLio.Engine.Http;

namespace AlraLio.Engine.Soap.Http
{
    public class HttpSoapRequestHandler :
        ISoapRequestHandler,
        IHttpSoapRequestHandler
    {
        private readonly IHttpRequestHandler _http;

        public HttpSoapRequestHandler(IHttpRequestHandler http)
        {
            _http = http ?? throw new ArgumentNullException(nameof(http));
        }

        public async Task<IHttpSoapResponseResource> ExecuteAsync(ISoapRequestInput input)
        {
            RemoveWsdlQueryStringFromEndpoint(input);

            var request = new HttpRequestInput()
            {
                Method = HttpMethod.Post,
                Url = input.Endpoint,
                Timeout = input.Timeout,
                Headers = GetMessageHeaders(input),
                Body = new HttpRequestInputBody()
                {
                    Content = input.Message.Envelope,
                    MediaType = "text/xml",
                },
            };

            if (HasUserCredentials(input))
            {
                request.Headers.AddBasicAuthorizationHeader(input.Username, input.Password);
            }

            var response = await _http.ExecuteAsync(request);

            return new HttpSoapResponseResource()
            {
                Document = string.IsNullOrEmpty(response.Body) ? null : XElement.Parse(response.Body),
                IsSuccessStatusCode = response.IsSuccessStatusCode,
                StatusCode = response.StatusCode
            };
        }

        private IDictionary<string, IEnumerable<string>> GetMessageHeaders(ISoapRequestInput input)
        {
            var headers = new Dictionary<string, IEnumerable<string>>
            {
                { "Accept", new [] {"application/xml", "text/xml", "*/xml"} },
            };

            if (string.IsNullOrEmpty(input.Message.Action) == false)
            {
                // The action is sent wrapped in double quotes; without an action the header is
                // left out entirely.
                headers.Add("SoapAction", new[] { $"\"{input.Message.Action}\"" });
            }

            return headers;
        }

        private static void RemoveWsdlQueryStringFromEndpoint(ISoapRequestInput input)
        {
            if(input.Endpoint.ToLower().EndsWith("?wsdl"))
            {
                input.Endpoint = input.Endpoint.Remove(input.Endpoint.Length - "?wsdl".Length);
            }
        }

        private static bool HasUserCredentials(ISoapRequestInput input)
        {
            return !string.IsNullOrEmpty(input.Username) || !string.IsNullOrEmpty(input.Password);
        }

        async Task<ISoapResponseResource> ISoapRequestHandler.ExecuteAsync(ISoapRequestInput input)
        {
            return await ExecuteAsync(input);
        }
    }
}
