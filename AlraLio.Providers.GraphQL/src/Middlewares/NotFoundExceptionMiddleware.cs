/*
 * Field middleware that turns an EntityNotFoundException into a fixed not-found field error, keeps
 * the exception as the inner exception, and resolves the field to null.
 */
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public class NotFoundExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (EntityNotFoundException ex)
            {
                context.Errors.Add(new ExecutionError("Registro não encontrado", ex));

                return null;
            }
        }
    }
}
