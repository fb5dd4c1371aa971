/*
 * Builds a GraphQL handler on top of a fresh HTTP handler from the injected HTTP factory.
 */
using System;
using AlraLio.Engine.Http;

namespace AlraLio.Engine.GraphQL
{
    public class GraphQLRequestHandlerFactory : IGraphQLRequestHandlerFactory
    {
        private readonly IHttpRequestHandlerFactory _factory;

        public GraphQLRequestHandlerFactory(IHttpRequestHandlerFactory factory)
        {
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        public IGraphQLRequestHandler CreateHandler()
        {
            // Each call yields new handlers, so a default endpoint set on one is not seen by
            // another.
            var httpRequestHandler = _factory.CreateHandler();
            return new GraphQLRequestHandler(httpRequestHandler);
        }
    }
}
