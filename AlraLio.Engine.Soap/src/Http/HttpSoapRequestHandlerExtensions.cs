/*
 * Blocks on the async call of a concrete HttpSoapRequestHandler so callers get the HTTP-specific
 * response synchronously.
 */
using AlraLio.Engine.Http;

namespace AlraLio.Engine.Soap.Http
{
    public static class HttpSoapRequestHandlerExtensions
    {
        public static IHttpSoapResponseResource Execute(
            this HttpSoapRequestHandler handler,
            ISoapRequestInput input)
        {
            return handler.ExecuteAsync(input).GetAwaiter().GetResult();
        }
    }
}
