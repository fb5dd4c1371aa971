/*
 * Registers all engine modules into one dependency-injection service collection with a single
 * extension call, which chains the core, activities, Rm and WinForms registrations.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Core;
using AlraLio.Engine.WinForms;
using AlraLio.Engine.Rm;

namespace AlraLio.Engine.All
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adds engine services.
        /// </summary>
        public static IServiceCollection AddEngineAll(this IServiceCollection services)
        {
            // Each Add call returns a collection, which lets the next call chain onto it.
            services
                .AddEngineCore()
                .AddEngineActivities()
                .AddEngineRm()
                .AddWinFormsEngine()
                ;

            // Returns the caller's own collection, so further registrations can chain after this
            // one.
            return services;
        }
    }
}
