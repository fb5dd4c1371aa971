/*
 * Field middleware that turns a BuildValidationException from the resolver chain into one field
 * error per validation error and resolves the field to null.
 */
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public class BuildValidationExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (BuildValidationException ex)
            {
                foreach(var error in ex.ValidationResult.Errors)
                {
                    // The validation path of each error becomes its code.
                    context.Errors.Add(new ExecutionError(error.Message) { Code = error.Path });
                }

                return null;
            }
        }
    }
}
