/*
 * Field middleware that catches an EntityCantBeDeletedException, whether thrown directly or
 * wrapped at any depth of inner exceptions. It reports the exception's details as field errors
 * coded EntityCantBeDeleted at the field's path, and resolves the field to null.
 */
using GraphQL;
using GraphQL.Instrumentation;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    public class EntityCantBeDeletedExceptionMiddleware
    {
        public async Task<object> Resolve(IResolveFieldContext context, FieldMiddlewareDelegate next)
        {
            try
            {
                return await next(context);
            }
            catch (Exception ex) when (IsEntityCantBeDeletedException(ex))
            {
                // The exception filter has already found the exception in the chain, so GetDetails
                // reaches it before the chain ends.
                var details = GetDetails(ex);

                foreach (var detail in details)
                {
                    context.Errors.Add(new ExecutionError(detail)
                    {
                        Code = "EntityCantBeDeleted",
                        Path = context.Path
                    });
                }

                // When there are no details, one generic message is added so the client still
                // learns why the field is null.
                if (details.IsNullOrEmpty())
                {
                    context.Errors.Add(new ExecutionError("Registro não pode ser apagado")
                    {
                        Code = "EntityCantBeDeleted",
                        Path = context.Path
                    });
                }

                return null;
            }
        }

        /// <summary>
        /// Walks the inner exception chain recursively. An EntityCantBeDeletedException wrapped
        /// inside other exceptions still matches, and a chain without one ends at null and returns
        /// false.
        /// </summary>
        private static bool IsEntityCantBeDeletedException(Exception ex)
        {
            if (ex is null)
                return false;

            if (ex is EntityCantBeDeletedException)
                return true;

            return IsEntityCantBeDeletedException(ex.InnerException);
        }

        /// <summary>
        /// Returns the details of the first EntityCantBeDeletedException found, walking inward from
        /// the outer exception.
        /// </summary>
        private static IEnumerable<string> GetDetails(Exception ex)
        {
            if (ex is EntityCantBeDeletedException entityCantBeDeletedException)
                return entityCantBeDeletedException.Details;
            
            return GetDetails(ex.InnerException);
        }
    }
}
