/*
 * Creates GraphQL request handlers; each call can give a separate instance.
 */
namespace AlraLio.Engine.GraphQL
{
    public interface IGraphQLRequestHandlerFactory
    {
        IGraphQLRequestHandler CreateHandler();
    }
}
