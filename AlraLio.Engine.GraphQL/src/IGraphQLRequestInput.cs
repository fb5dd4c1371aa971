/*
 * Inputs for one GraphQL call, read by the handler to build its POST request.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.GraphQL
{
    public interface IGraphQLRequestInput
    {
        string Endpoint { get; set; }
        string Query { get; set; }
        object Variables { get; set; }
        IDictionary<string, IEnumerable<string>> Headers { get; set; }
        int RequestTimeout { get; set; }
    }
}
