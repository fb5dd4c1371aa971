/*
 * GraphQL field middleware that turns a NotAllowedException thrown further down the chain into an
 * execution error on the context and a null field result, so the rest of the query still resolves.
 */
using AlraLio.Domain.Identity.Services;
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Middlewares
{
    internal class AccessControlNotAllowedExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (NotAllowedException ex)
            {
                context.Errors.Add(new ExecutionError(ex.Message, ex));
                return null;
            }
        }
    }
}
