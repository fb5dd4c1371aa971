/*
 * Configures GraphQL execution options with the host's field middlewares. Five exception-handling
 * middlewares are added by type. An authentication step is then added as a delegate that wraps the
 * next delegate in the chain. The constructor rejects null for the bypass checker, agent instance
 * context and token validator, so that step can pass them on without further checks.
 */
using AlraLio.Providers.AspNetCore.Identity.Services;
using AlraLio.Domain.Agents.Services;
using AlraLio.Providers.GraphQL.Middlewares;
using AlraLio.Providers.GraphQL.Services;
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Middlewares
{
    public class HostGraphQLMiddlewareCollection : IGraphQLMiddlewareCollection
    {
        private readonly IFieldAuthenticationBypassChecker _fieldAuthenticationBypassChecker;
        private readonly IAgentInstanceContext _agentInstanceContext;
        private readonly ITokenValidator _tokenValidator;

        public HostGraphQLMiddlewareCollection(
            IFieldAuthenticationBypassChecker fieldAuthenticationBypassChecker,
            IAgentInstanceContext agentInstanceContext,
            ITokenValidator tokenValidator)
        {
            _fieldAuthenticationBypassChecker = fieldAuthenticationBypassChecker ?? throw new ArgumentNullException(nameof(fieldAuthenticationBypassChecker));
            _agentInstanceContext = agentInstanceContext ?? throw new ArgumentNullException(nameof(agentInstanceContext));
            _tokenValidator = tokenValidator ?? throw new ArgumentNullException(nameof(tokenValidator));
        }

        public void UseGraphQLMiddlewares(ExecutionOptions options)
        {
            // Registration order decides how these middlewares nest around the resolver, so
            // reordering them changes which handler sees an exception first.
            options
                .FieldMiddleware
                .Use<UnhandledExceptionMiddleware>();
            options
                .FieldMiddleware
                .Use<BuildValidationExceptionMiddleware>();
            options
                .FieldMiddleware
                .Use<NotFoundExceptionMiddleware>();
            options
                .FieldMiddleware
                .Use<EntityCantBeDeletedExceptionMiddleware>();
            options
                .FieldMiddleware
                .Use<ValidationExceptionMiddleware>();

            options
                .FieldMiddleware
                .Use(next =>
                {
                    // A new AuthenticationMiddleware is built for every field resolution from the
                    // three services this class holds, rather than being added by type like the
                    // ones above.
                    return new FieldMiddlewareDelegate(async context =>
                    {
                        var middleware = new AuthenticationMiddleware(
                            _fieldAuthenticationBypassChecker,
                            _agentInstanceContext,
                            _tokenValidator);

                        // The result of Resolve is cast to Task<object> and awaited, so the
                        // delegate returns the field value produced further down the chain.
                        return await (Task<object>)middleware.Resolve(context, next);
                    });
                });
        }
    }
}
