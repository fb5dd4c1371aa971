/*
 * Contract for creating handlers with an optional base address and default headers.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Http
{
    public interface IHttpRequestHandlerFactory
    {
        IHttpRequestHandler CreateHandler(string baseAdress = null,
            IDictionary<string, IEnumerable<string>> defaultHeaders = null);
    }
}
