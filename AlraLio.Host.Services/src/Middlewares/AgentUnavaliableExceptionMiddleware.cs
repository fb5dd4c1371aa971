/*
 * GraphQL field middleware that catches any exception whose InnerException chain contains an
 * AgentUnavaliableException, records an execution error naming that agent's server, and resolves
 * the field to null. Both helpers walk InnerException recursively. IsAgentUnavaliablException
 * returns false once it reaches the end of the chain. GetServerName runs only after the filter has
 * found a match, so it reaches the matching exception before the chain ends.
 */
using AlraLio.Domain.Agents.Exceptions;
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Middlewares
{
    internal class AgentUnavaliableExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (Exception ex) when(IsAgentUnavaliablException(ex))
            {
                var serverName = GetServerName(ex);
                context.Errors.Add(new ExecutionError($"Agent {serverName} está indisponível.", ex));
                return null;
            }
        }

        private static string GetServerName(Exception ex)
        {
            if(ex is AgentUnavaliableException)
            {
                return (ex as AgentUnavaliableException).ServerName;
            }

            return GetServerName(ex.InnerException);
        }

        private static bool IsAgentUnavaliablException(Exception ex)
        {
            if(ex == null)
            {
                return false;
            }

            if(ex is AgentUnavaliableException)
            {
                return true;
            }

            return IsAgentUnavaliablException(ex.InnerException);
        }
    }
}
