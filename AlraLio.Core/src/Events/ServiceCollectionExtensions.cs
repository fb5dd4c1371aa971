/*
 * Registers every concrete class implementing IEventHandler<> as a transient service under its own
 * class type. The parameterless overload scans loaded assemblies whose full name starts with
 * "AlraLio".
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.Events
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AutoAddEventHandlers(this IServiceCollection services) {
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.FullName.StartsWith("AlraLio"))
                .ToList()
                .ForEach(assembly => services.AutoAddEventHandlers(assembly));
            return services;
        }

        public static IServiceCollection AutoAddEventHandlers(this IServiceCollection services, System.Reflection.Assembly assembly) {
            var types = assembly.GetTypes()
                .Where(x => x.IsClass && !x.IsAbstract && x.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEventHandler<>)))
                .ToList();

            types.ForEach(type => {
                // Registration is by class, not by interface, which matches how EventBus resolves
                // subscribed handler types; transient gives each publish a new handler.
                services.AddTransient(type);
            });

            return services;
        }
    }
}
