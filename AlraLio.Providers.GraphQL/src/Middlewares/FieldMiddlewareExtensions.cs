using GraphQL;
using GraphQL.Instrumentation;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading.Tasks;

namespace AlraLio.Providers.GraphQL.Middlewares
{
    /// <summary>
    /// Field middlewares given through the execution options: they reach the schema
    /// only while it is not initialized. A middleware type is a class with a
    /// Resolve(IResolveFieldContext, FieldMiddlewareDelegate) method, built from the request services.
    /// </summary>
    public static class FieldMiddlewareExtensions
    {
        extension(ExecutionOptions options)
        {
            public IFieldMiddlewareBuilder FieldMiddleware => options.Schema.Initialized ? new FieldMiddlewareBuilder() : options.Schema.FieldMiddleware;
        }

        public static IFieldMiddlewareBuilder Use<T>(this IFieldMiddlewareBuilder builder) => builder.Use(typeof(T));

        public static IFieldMiddlewareBuilder Use(this IFieldMiddlewareBuilder builder, Type middleware)
            => builder.Use(next => async context => await (Task<object>)middleware.GetMethod("Resolve").Invoke(
                ActivatorUtilities.GetServiceOrCreateInstance(context.RequestServices, middleware), new object[] { context, next }));
    }
}
