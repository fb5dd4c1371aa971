/*
 * Registers both exception mappers as singletons, so one field-less instance of each serves every
 * resolve, and returns the collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Providers.Rdb.Exceptions;

namespace AlraLio.Providers.Rdb
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddRdbServices(this IServiceCollection services)
        {
            services.AddSingleton<ISqlServerExceptionHandling, SqlServerExceptionHandling>();
            services.AddSingleton<IOracleExceptionHandling, OracleExceptionHandling>();
            return services;
        }
    }
}
