/*
 * Relayed HTTP response holding a status code, the body text, and headers that map each name to
 * one or more values.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.AgentProxy.Outputs
{
    public class HttpProxyResponseDto
    {
        public int StatusCode { get; set; }

        public string Body { get; set; }

        public IDictionary<string, IEnumerable<string>> Headers { get; set; }
    }
}
