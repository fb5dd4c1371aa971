/*
 * Builds IHttpRequestHandler instances, each wrapping a fresh HttpClient from the injected
 * IHttpClientFactory. The client's own timeout is turned off, so the handler's per-request
 * cancellation alone limits how long a call can run. An optional base address and default headers
 * are set on the client before it is wrapped.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using AlraLio.Engine.Http.Internal;

namespace AlraLio.Engine.Http
{
    public class HttpRequestHandlerFactory : IHttpRequestHandlerFactory
    {
        private readonly IHttpClientFactory _factory;

        public HttpRequestHandlerFactory(IHttpClientFactory factory)
        {
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        public IHttpRequestHandler CreateHandler(string baseAdress = null,
            IDictionary<string, IEnumerable<string>> defaultHeaders = null)
        {
            var client = GetHttpClient();
            if (!string.IsNullOrWhiteSpace(baseAdress))
            {
                client.BaseAddress = new Uri(baseAdress);
            }

            if (defaultHeaders != null && !defaultHeaders.IsNullOrEmpty())
            {
                foreach (var header in defaultHeaders)
                {
                    client.DefaultRequestHeaders.Add(header.Key, header.Value);
                }
            }
            return InternalCreateHandler(client);
        }

        private HttpClient GetHttpClient()
        {
            var client = _factory.CreateClient();
            client.Timeout = Timeout.InfiniteTimeSpan;
            return client;
        }

        private HttpRequestHandler InternalCreateHandler(HttpClient client)
        {
            return new HttpRequestHandler(client);
        }
    }
}
