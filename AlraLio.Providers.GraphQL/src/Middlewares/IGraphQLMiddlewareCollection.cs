/*
 * Contract for adding shared field middlewares to execution options; the controller calls it on
 * every request, before the per-call middlewares.
 */
using GraphQL;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public interface IGraphQLMiddlewareCollection
    {
        void UseGraphQLMiddlewares(ExecutionOptions options);
    }
}
