/*
 * Request shape bound from the query string or the JSON body. Variables stay a raw JObject until
 * the controller converts them into GraphQL inputs.
 */
using Newtonsoft.Json.Linq;

namespace AlraLio.Providers.GraphQL
{
    public class GraphQLRequest
    {
        public string OperationName { get; set; }
        public string NamedQuery { get; set; }
        public string Query { get; set; }
        public JObject Variables { get; set; }
    }
}
