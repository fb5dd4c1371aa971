using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core;
using AlraLio.Core.UoW;
using AlraLio.Providers.EfCore.Services;

namespace AlraLio.Providers.EfCore
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers core services, repositories and the unit of work; AlraLioDbContext itself
        /// must already be registered, since IUnitOfWork resolves it.
        /// </summary>
        public static IServiceCollection AddProviderEfCore(this IServiceCollection services)
        {
            services.AddAlraLioCore();
            services.AddTransient<IAlraLioDbContextAccessor, AlraLioDbContextAccessor>();
            services.AddTransient(typeof(Core.Domain.Repositories.IRepository<>), typeof(AlraLioRepository<>));
            // Scoped so the unit of work is the same context instance the repositories use within
            // one scope.
            services.AddScoped<IUnitOfWork>(sp => sp.GetRequiredService<AlraLioDbContext>());
            return services;
        }
    }
}
