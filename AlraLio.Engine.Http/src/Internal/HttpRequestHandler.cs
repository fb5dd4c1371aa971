/*
 * Turns an IHttpRequestInput into an HttpRequestMessage, sends it through the wrapped HttpClient
 * and copies the result into an HttpResponseResource. The URL is resolved against the client's
 * base address, and query pairs are appended to it. The body, headers and cookies are attached
 * before sending. Cancellation comes from the caller's token or from the input's Timeout, and
 * either one surfaces as HttpRequestTimeoutException. The handler owns the client and disposes it.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace AlraLio.Engine.Http.Internal
{
    public class HttpRequestHandler : IHttpRequestHandler, IDisposable
    {
        private readonly HttpClient _httpClient;
        private bool _isDisposed = false;

        public HttpRequestHandler(HttpClient httpClient)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        public async Task<IHttpResponseResource> ExecuteAsync(IHttpRequestInput input, CancellationToken? cancellationToken = null)
        {
            cancellationToken?.ThrowIfCancellationRequested();
            // Without a base address, new Uri needs an absolute URL and throws UriFormatException
            // for a relative one.
            var url = _httpClient.BaseAddress != null ? new Uri(_httpClient.BaseAddress, input.Url) : new Uri(input.Url);
            // Any existing query is kept and the escaped pairs are appended after it. For example,
            // Url "items?a=1" with Query {b: "x y"} becomes "items?a=1&b=x%20y". An empty existing
            // query is filtered out, so no leading "&" appears, and a null value is sent as an
            // empty one.
            if (input.Query != null && input.Query.Count > 0)
                url = new UriBuilder(url) { Query = string.Join("&", new[] { url.Query.TrimStart('?') }.Where(q => q.Length > 0)
                    .Concat(input.Query.Select(q => Uri.EscapeDataString(q.Key) + "=" + Uri.EscapeDataString(q.Value ?? "")))) }.Uri;
            var request = new HttpRequestMessage
            {
                RequestUri = url,
                Method = GetSystemHttpMethod(input.Method)
            };

            // A body is sent only when Content is non-empty; it is encoded as UTF-8 with the given
            // MediaType.
            if (!string.IsNullOrEmpty(input.Body?.Content))
            {
                request.Content = new StringContent(input.Body.Content, System.Text.Encoding.UTF8, input.Body.MediaType);
            }

            // These are added as request headers, so HttpRequestHeaders.Add rejects content
            // headers such as Content-Type; those come from Body.MediaType.
            if (!input.Headers.IsNullOrEmpty())
            {
                foreach (var header in input.Headers)
                {
                    request.Headers.Add(header.Key, header.Value);
                }
            }

            if (!input.Cookies.IsNullOrEmpty())
            {
                // Each cookie is written as key=value without escaping.
                request.Headers.Add("Cookie", input.Cookies.Select(x => $"{x.Key}={x.Value}").ToArray());
            }

            HttpResponseMessage response;
            try
            {
                using var cts = GetCancellationTokenSource(input, cancellationToken);
                response = await _httpClient.SendAsync(request, cts.Token);
            }
            catch (OperationCanceledException ex)
            {
                // Every cancellation ends up here, including one from the caller's token, and is
                // reported as a timeout.
                throw new HttpRequestTimeoutException("Tempo da requisição expirou", ex);
            }

            // Only response.Headers are copied; content headers such as Content-Type live on
            // response.Content.Headers and are not included. The whole body is read as one string.
            var resource = new HttpResponseResource
            {
                RequestMessage = input,
                IsSuccessStatusCode = response.IsSuccessStatusCode,
                StatusCode = (int)response.StatusCode,
                Headers = response.Headers.ToDictionary(x => x.Key, x => x.Value),
                Body = await response.Content.ReadAsStringAsync()
            };
            return resource;
        }

        /// <summary>
        /// Maps the library enum onto System.Net.Http methods. PATCH is built from its name, and
        /// any unlisted value, such as (HttpMethod)0, throws.
        /// </summary>
        private static System.Net.Http.HttpMethod GetSystemHttpMethod(AlraLio.Engine.Http.HttpMethod method)
        {
            return method switch
            {
                AlraLio.Engine.Http.HttpMethod.Delete => System.Net.Http.HttpMethod.Delete,
                AlraLio.Engine.Http.HttpMethod.Get => System.Net.Http.HttpMethod.Get,
                AlraLio.Engine.Http.HttpMethod.Head => System.Net.Http.HttpMethod.Head,
                AlraLio.Engine.Http.HttpMethod.Options => System.Net.Http.HttpMethod.Options,
                AlraLio.Engine.Http.HttpMethod.Patch => new System.Net.Http.HttpMethod("PATCH"),
                AlraLio.Engine.Http.HttpMethod.Post => System.Net.Http.HttpMethod.Post,
                AlraLio.Engine.Http.HttpMethod.Put => System.Net.Http.HttpMethod.Put,
                _ => throw new InvalidOperationException("HttpMethod not mapped")
            };
        }

        /// <summary>
        /// A caller's token takes priority, and input.Timeout is then ignored. Otherwise Timeout is
        /// given in seconds and turned into milliseconds, so the default 30 cancels after 30000 ms
        /// and 0 cancels at once.
        /// </summary>
        private CancellationTokenSource GetCancellationTokenSource(IHttpRequestInput request, CancellationToken? cancellationToken)
        {
            if (cancellationToken != null)
            {
                return CancellationTokenSource.CreateLinkedTokenSource(cancellationToken.Value);
            }
            var cts = new CancellationTokenSource();
            cts.CancelAfter(request.Timeout * 1000);
            return cts;
        }

        /// <summary>
        /// The HttpClient is disposed only on an explicit Dispose; the finalizer path just marks
        /// the handler as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    _httpClient?.Dispose();
                }

                _isDisposed = true;
            }
        }

        ~HttpRequestHandler()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
