/*
 * Subscribes event handlers that are generic over an activity type, once for each activity type,
 * by reflection over loaded assemblies. Two lazy queries are built: one for the activity types and
 * one for the open generic handler types. Each handler is then closed over every activity type and
 * registered on the bus, paired with its closed event type.
 */
using System;
using System.Linq;
using AlraLio.Core.Events;

namespace AlraLio.Domain.Activities.Events
{
    public static class EventBusExtensions
    {
        public static void AutoSubscribeAtivitiesEventHandlers(this IEventBus bus)
        {
            // Only assemblies already loaded whose full name starts with "AlraLio" are scanned,
            // so a handler or activity type in an assembly not yet loaded is never subscribed.
            var activityTypes = AppDomain.CurrentDomain
                .GetAssemblies()
                .Where(x => x.FullName!.StartsWith("AlraLio"))
                .SelectMany(x => x.GetTypes())
                .Where(x => typeof(Entities.Activity).IsAssignableFrom(x));

            // Only open generic handler definitions pass these filters. Their first type parameter
            // must be constrained to Activity, because IsAssignableFrom on a generic parameter
            // checks its constraints.
            var handlers = AppDomain.CurrentDomain
                .GetAssemblies()
                .Where(x => x.FullName!.StartsWith("AlraLio"))
                .SelectMany(x => x.GetTypes())
                .Where(x => x.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEventHandler<>)))
                .Where(x => x.IsGenericType)
                .Where(x => typeof(Entities.Activity).IsAssignableFrom(x.GetGenericArguments().First()));

            foreach (var handler in handlers)
            {
                // Reduces each handled event such as EntityCreated<T> to its open form,
                // EntityCreated<>, so that it can be closed again per activity type.
                var eventTypes = handler.GetInterfaces()
                    .Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEventHandler<>))
                    .Select(x => x.GetGenericArguments().First())
                    .Select(x => x.GetGenericTypeDefinition())
                    .ToList();

                foreach (var eventType in eventTypes)
                {
                    // activityTypes is a deferred query, so the assemblies are scanned again each
                    // time this loop runs. Activity itself and any abstract subclasses are
                    // included.
                    foreach (var activityType in activityTypes)
                    {
                        // Example: the handler OnActivityCreatedLogHistory<T> and activity type X
                        // give a subscription of EntityCreated<X> to
                        // OnActivityCreatedLogHistory<X>.
                        bus.Subscribe(eventType.MakeGenericType(new[] { activityType }), handler.GetGenericTypeDefinition().MakeGenericType(new[] { activityType }));
                    }
                }
            }
        }
    }
}
