using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Abstractions.Patterns;
using AlraLio.Core.Events;
using AlraLio.Providers.EfCore.SQLite.Context;

namespace AlraLio.Providers.EfCore.SQLite
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddProvidersEfCoreSQLite(
            this IServiceCollection services, string connectionString)
        {
            // Shared EF Core provider services are registered before the SQLite context.
            services.AddProviderEfCore();
            // Registers the SQLite subclass under the base context type, so anything asking for
            // AlraLioDbContext receives this SQLite-configured one.
            services.AddDbContext<AlraLioDbContext, SQLiteAlraLioDbContext>(options =>
            {
                options.UseSqlite(connectionString);
            });
            // No migrations here: at start the schema is created from the model when absent.
            using (var context = new SQLiteAlraLioDbContext(Singleton<NullEventBus>.Instance,
                new DbContextOptionsBuilder().UseSqlite(connectionString).Options))
            {
                context.Database.EnsureCreated();
            }
            return services;
        }
    }
}
