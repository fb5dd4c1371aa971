/*
 * Registers the SQL Server and Oracle connection testers as transient services behind their
 * interfaces, chaining both calls and returning the collection that was passed in.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Credentials.Rdb.Contracts;
using AlraLio.Domain.Credentials.Rdb.Services;

namespace AlraLio.Domain.Credentials.Rdb
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddRdbCredentialTesters(this IServiceCollection services)
        {
            return services.AddTransient<ISqlServerConnectionTester, SqlServerConnectionTester>()
                           .AddTransient<IOracleConnectionTester, OracleConnectionTester>();
        }
    }
}
