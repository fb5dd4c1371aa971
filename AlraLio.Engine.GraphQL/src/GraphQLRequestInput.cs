/*
 * Carries one GraphQL call: query, variables, headers, optional endpoint and timeout.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.GraphQL
{
    public class GraphQLRequestInput : IGraphQLRequestInput
    {
        /// <summary>
        /// Copied as-is into the HTTP request's Timeout; that layer decides the unit.
        /// </summary>
        public const int DEFAULT_REQUEST_TIMEOUT = 30;

        public int RequestTimeout { get; set; } = DEFAULT_REQUEST_TIMEOUT;

        public string Endpoint { get; set; }
        public string Query { get; set; }
        public object Variables { get; set; }
        public IDictionary<string, IEnumerable<string>> Headers { get; set; }
    }
}
