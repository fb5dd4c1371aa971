/*
 * Contract for a response snapshot: status, headers, body as text, and the input that produced it.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Http
{
    public interface IHttpResponseResource
    {
        IHttpRequestInput RequestMessage { get; }
        bool IsSuccessStatusCode { get; }
        int StatusCode { get; }
        IDictionary<string, IEnumerable<string>> Headers { get; }
        string Body { get; }
    }
}
