namespace AlraLio.Providers.EfCore.SqlServer
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.Extensions.DependencyInjection;
    using AlraLio.Providers.EfCore;
    using AlraLio.Providers.EfCore.SqlServer.Context;
    
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddProvidersEfCoreSqlServer(this IServiceCollection services, string connectionString)
        {
            // Registers the shared database services that this SQL Server setup builds on.
            services.AddProviderEfCore();

            // The context resolves as AlraLioDbContext, so shared services get the SQL Server
            // subclass; both the context and its options are scoped per request.
            services.AddDbContext<AlraLioDbContext, SqlServerAlraLioDbContext>(m => m.UseSqlServer(connectionString), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
           
            return services;
        }
    }
}
