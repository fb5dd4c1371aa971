/*
 * Instance wrapper over the static ActivitySerializer that carries the service accessor needed to
 * resolve loaders during serialization. Deserialization needs no services and is forwarded
 * directly, and T only constrains the argument.
 */
using System;
using AlraLio.Core.DependencyInjection;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Serialization;

namespace AlraLio.Domain.Activities.Services
{
    public class DefaultActivitySerializer : 
        IActivitySerializer
    {
        public DefaultActivitySerializer(IServiceAccessor services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public T Deserialize<T>(string serial) where T : Activity
        {
            return ActivitySerializer.Deserialize<T>(serial);
        }

        public Activity Deserialize(string serial)
        {
            return ActivitySerializer.Deserialize(serial);
        }

        public string Serialize<T>(T instance) where T : Activity
        {
 	        // Loaders invoked during this call are resolved from this accessor.
 	        return ActivitySerializer.Serialize(instance, _services);
        }

        private readonly IServiceAccessor _services;
    }
}
