/*
 * Outermost catch-all for field errors: ExecutionError instances are rethrown untouched, and any
 * other exception becomes a field error naming the field path, with a null value.
 */
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System;
using System.Threading.Tasks;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public class UnhandledExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (ExecutionError)
            {
                throw;
            }
            catch(Exception ex)
            {
                // Path items are joined with dots, so a path of users, 0, name reads users.0.name.
                context.Errors.Add(new ExecutionError("Erro ao tentar resolver o campo " + String.Join(".", context.Path) + ".", ex));

                return null;
            }
        }
    }
}
