/*
 * Field middleware that turns the core ValidationException into a field error carrying the
 * exception's own message and resolves the field to null; other exceptions pass through.
 */
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System.Threading.Tasks;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public class ValidationExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (AlraLio.Core.Exceptions.ValidationException ex)
            {
                context.Errors.Add(new ExecutionError(ex.Message, ex));

                return null;
            }
        }
    }
}
