/*
 * Provides typed Subscribe and Unsubscribe wrappers whose constraint makes the compiler check that
 * the handler implements IEventHandler<TEvent>. Scanning subscribes every concrete class
 * implementing IEventHandler<> to each event type it handles.
 */
using System;
using System.Linq;

namespace AlraLio.Core.Events
{
    public static class EventBusExtensions
    {
        public static void Subscribe<TEvent, THandler>(this IEventBus bus) where THandler : IEventHandler<TEvent> {
            bus.Subscribe(typeof(TEvent), typeof(THandler));
        }

        public static void Unsubscribe<TEvent, THandler>(this IEventBus bus) where THandler : IEventHandler<TEvent> {
            bus.Unsubscribe(typeof(TEvent), typeof(THandler));
        }

        /// <summary>
        /// Scans only loaded assemblies whose full name starts with "AlraLio"; assemblies not yet
        /// loaded are missed.
        /// </summary>
        public static void AutoSubscribeEventHandlers(this IEventBus bus) {
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.FullName.StartsWith("AlraLio"))
                .ToList()
                .ForEach(assembly => bus.AutoSubscribeEventHandlers(assembly));
        }

        /// <summary>
        /// GetTypes loads every type of the assembly. Abstract classes and interfaces are skipped.
        /// </summary>
        public static void AutoSubscribeEventHandlers(this IEventBus bus, System.Reflection.Assembly assembly) {
            var types = assembly.GetTypes()
                .Where(x => x.IsClass && !x.IsAbstract && x.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEventHandler<>)))
                .ToList();

            // A class implementing IEventHandler<A> and IEventHandler<B> is subscribed once for A
            // and once for B. With EventsSubscriptions, scanning twice subscribes it twice, so it
            // runs twice per event.
            types.ForEach(t => {
                var allEvents = t.GetInterfaces()
                    .Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEventHandler<>))
                    .Select(x => x.GetGenericArguments().First());

                foreach (var eventType in allEvents) {
                    bus.Subscribe(eventType, t);
                }
            });
        }
    }
}
