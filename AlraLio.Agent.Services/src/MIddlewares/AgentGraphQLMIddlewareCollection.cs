/*
 * Adds five field middlewares to the GraphQL execution options. Field middleware wraps every field
 * resolver, and the order of the Use calls decides how they nest around it.
 */
using GraphQL;
using GraphQL.Instrumentation;
using AlraLio.Providers.GraphQL.Middlewares;

namespace AlraLio.Agent.Services.MIddlewares
{
    public class AgentGraphQLMIddlewareCollection : IGraphQLMiddlewareCollection
    {
        public void UseGraphQLMiddlewares(ExecutionOptions options)
        {
            options.FieldMiddleware.Use<UnhandledExceptionMiddleware>();
            options.FieldMiddleware.Use<BuildValidationExceptionMiddleware>();
            options.FieldMiddleware.Use<NotFoundExceptionMiddleware>();
            options.FieldMiddleware.Use<EntityCantBeDeletedExceptionMiddleware>();
            options.FieldMiddleware.Use<ValidationExceptionMiddleware>();
        }
    }
}
