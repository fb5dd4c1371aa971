/*
 * Internal response snapshot that the handler fills through the internal setters. RequestMessage
 * is the caller's own input object, so later edits to that object show through here.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Http.Internal
{
    class HttpResponseResource : IHttpResponseResource
    {
        public IHttpRequestInput RequestMessage { get; internal set; }
        public bool IsSuccessStatusCode { get; internal set; }
        public int StatusCode { get; internal set; }
        public IDictionary<string, IEnumerable<string>> Headers { get; internal set; }
        public string Body { get; internal set; }
    }
}
