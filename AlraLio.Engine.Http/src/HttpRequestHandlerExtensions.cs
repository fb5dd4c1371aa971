/*
 * Adds shortcuts over IHttpRequestHandler: a blocking Execute, and a GET call in async and
 * blocking forms that builds a default HttpRequestInput from only a URL.
 */
using System.Threading.Tasks;

namespace AlraLio.Engine.Http
{
    public static class HttpRequestHandlerExtensions
    {
        public static IHttpResponseResource Execute(this IHttpRequestHandler handler, IHttpRequestInput input)
        {
            return handler.ExecuteAsync(input).WaitAndGetResult();
        }

        public static Task<IHttpResponseResource> GetAsync(this IHttpRequestHandler handler, string url)
        {
            // Other settings keep the HttpRequestInput defaults: a 30-second timeout, an empty
            // body, and no headers, query or cookies.
            var request = new HttpRequestInput
            {
                Method = HttpMethod.Get,
                Url = url
            };
            return handler.ExecuteAsync(request);
        }

        public static IHttpResponseResource Get(this IHttpRequestHandler handler, string url)
        {
            return handler.GetAsync(url).GetAwaiter().GetResult();
        }
    }
}
