/*
 * Parses a GraphQL reply body into a JObject and reads values under its "data" member.
 */
using Newtonsoft.Json.Linq;

namespace AlraLio.Engine.GraphQL
{
    public class GraphQLResponse : IGraphQLResponseResource
    {
        private readonly JObject _json;

        public object Data => _json.GetValue("data");

        public GraphQLResponse(string jsonString)
        {
            // Throws if the body is not a JSON object.
            _json = JObject.Parse(jsonString);
        }

        public T GetValue<T>(string path)
        {
            if (!path.StartsWith("data."))
            {
                // A path like "user.name" becomes "data.user.name"; one already starting with
                // "data." is used unchanged.
                path = "data." + path;
            }

            return _json.SelectToken(path).ToObject<T>();
        }

        public bool HasErrors()
        {
            // True whenever the top-level "errors" key exists.
            return _json["errors"] != null;
        }
    }
}
