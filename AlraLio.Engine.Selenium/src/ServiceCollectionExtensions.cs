/*
 * Registers SeleniumWebDriverManager as the ISeleniumWebDriverManager service and returns the
 * collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Selenium.Internal;

namespace AlraLio.Engine.Selenium
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineSelenium(this IServiceCollection services)
        {
            // With the transient lifetime, each resolution gets a new manager without a driver, so
            // setup must run on the instance that is later used.
            services.AddTransient<ISeleniumWebDriverManager, SeleniumWebDriverManager>();
            return services;
        }
    }
}
