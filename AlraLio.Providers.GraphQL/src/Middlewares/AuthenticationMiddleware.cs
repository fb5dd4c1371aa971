/*
 * Field middleware that lets a field resolve only when one of three checks passes: the field may
 * bypass authentication, a current agent instance exists, or the token validator accepts the
 * request. When none passes, it adds an unauthorized error to the field and returns null, so other
 * fields in the same request still run.
 */
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System.Threading.Tasks;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Domain.Agents.Services;
using AlraLio.Providers.AspNetCore.Identity.Services;
using AlraLio.Providers.GraphQL.Services;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public class AuthenticationMiddleware
    {
        private readonly IFieldAuthenticationBypassChecker _fieldBypassChecker;
        private readonly IAgentInstanceContext _agentInstanceContext;
        private readonly ITokenValidator _tokenValidator;

        public AuthenticationMiddleware(
            IFieldAuthenticationBypassChecker fieldBypasssChecker,
            IAgentInstanceContext agentInstanceContext,
            ITokenValidator tokenValidator
        )
        {
            _fieldBypassChecker = fieldBypasssChecker ?? throw new System.ArgumentNullException(nameof(fieldBypasssChecker));
            _agentInstanceContext = agentInstanceContext ?? throw new System.ArgumentNullException(nameof(agentInstanceContext));
            _tokenValidator = tokenValidator ?? throw new System.ArgumentNullException(nameof(tokenValidator));
        }

        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                // The checks stop at the first one that passes. A field that can bypass never
                // touches the agent context or the token, and a present agent instance skips token
                // validation.
                if (_fieldBypassChecker.CanBypass(context) == false
                    && IsAgentRequestValid() == false
                    && _tokenValidator.IsTokenValid() == false)
                    throw new System.UnauthorizedAccessException("Usuário não autenticado ou sem permissões.");

                return await next(context);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                // This also catches UnauthorizedAccessException thrown by inner resolvers, so
                // those too become field errors with a null value.
                context.Errors.Add(new ExecutionError(ex.Message, ex));

                return null;
            }
        }

        /// <summary>
        /// An InvalidAgentTokenException counts as no agent, so the token check still runs; other
        /// exceptions from the agent context propagate.
        /// </summary>
        private bool IsAgentRequestValid()
        {
            try
            {
                return _agentInstanceContext.CurrentAgentInstance is not null;
            }
            catch (InvalidAgentTokenException)
            {
                return false;
            }
        }
    }
}
