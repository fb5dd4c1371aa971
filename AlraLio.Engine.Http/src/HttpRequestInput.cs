/*
 * Mutable request description that the handler consumes. Defaults are GET, a 30-second timeout and
 * a non-null empty body. The explicit interface member exposes Body read-only through
 * IHttpRequestInput, while the class lets it be replaced.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Http
{
    public class HttpRequestInput : IHttpRequestInput
    { 
        public HttpMethod Method { get; set; } = HttpMethod.Get;
        public string Url { get; set; }
        public int Timeout { get; set; } = 30;
        public IDictionary<string, IEnumerable<string>> Headers { get; set; }
        public IDictionary<string, string> Query { get; set; }
        public IDictionary<string, string> Cookies { get; set; }

        public HttpRequestInputBody Body { get; set; } = new HttpRequestInputBody();
        IHttpRequestInputBody IHttpRequestInput.Body => this.Body;
    }
}
