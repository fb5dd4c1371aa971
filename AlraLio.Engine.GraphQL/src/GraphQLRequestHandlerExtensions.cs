/*
 * Shortcuts over IGraphQLRequestHandler.RequestAsync that build a GraphQLRequestInput from a bare
 * query and optional variables. The sync forms hand the task to WaitAndGetResult.
 */
using System.Threading.Tasks;

namespace AlraLio.Engine.GraphQL
{

    public static class GraphQLRequestHandlerExtensions
    {
        public static IGraphQLResponseResource Request(this IGraphQLRequestHandler handler, IGraphQLRequestInput input)
        {
            return handler.RequestAsync(input).WaitAndGetResult();
        }

        public static Task<IGraphQLResponseResource> RequestAsync(this IGraphQLRequestHandler handler, string query, object variables)
        {
            // No Endpoint or Headers is set, so this relies on the handler's default endpoint and
            // the 30 default timeout; no cancellation token is passed.
            var input = new GraphQLRequestInput()
            {
                Query = query,
                Variables = variables
            };

            return handler.RequestAsync(input);
        }

        public static Task<IGraphQLResponseResource> QueryAsync(this IGraphQLRequestHandler handler, string query)
        {
            var input = new GraphQLRequestInput()
            {
                Query = query
            };

            return handler.RequestAsync(input);
        }

        public static IGraphQLResponseResource Query(this IGraphQLRequestHandler handler, string query)
        {
            return handler.QueryAsync(query).WaitAndGetResult();
        }
    }
}
