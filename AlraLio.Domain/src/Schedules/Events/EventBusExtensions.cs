/*
 * Subscribes the open generic trigger handlers to the bus once for each trigger type found by
 * reflection, closing both the event type and the handler over that trigger type. Only assemblies
 * already loaded into the AppDomain at call time are scanned. Call
 * AutoSubscribeScheduleTriggersEventHandlers only after those assemblies are loaded.
 */
using System;
using System.Linq;
using AlraLio.Core.Events;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Events
{
    public static class EventBusExtensions
    {
        public static void AutoSubscribeScheduleTriggersEventHandlers(this IEventBus bus)
        {
            // Only assemblies whose full name starts with "AlraLio" are scanned, so trigger types
            // in other assemblies are never picked up.
            var eventsTypes = AppDomain.CurrentDomain.GetAssemblies()
                                                     .Where(x => x.FullName.StartsWith(nameof(AlraLio)))
                                                     .SelectMany(x => x.GetTypes())
                                                     .Where(x => typeof(ScheduleTrigger).IsAssignableFrom(x));

            // Keeps open generic handler definitions such as
            // OnScheduleOnceTriggerCreatedAddBackgroundJobTrigger<T>. IsAssignableFrom on the
            // parameter T succeeds through T's class constraint.
            var eventsHandlersTypes = AppDomain.CurrentDomain.GetAssemblies()
                                                             .Where(x => x.FullName.StartsWith(nameof(AlraLio)))
                                                             .SelectMany(x => x.GetTypes())
                                                             .Where(x => x.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEventHandler<>)))
                                                             .Where(x => x.IsGenericType)
                                                             .Where(x => typeof(ScheduleTrigger).IsAssignableFrom(x.GetGenericArguments().First()));

            foreach (var eventHandlerType in eventsHandlersTypes)
            {
                // Reduces each handled event to its open definition, so EntityCreated<T> becomes
                // EntityCreated<> and can be closed over each trigger type.
                var genericTypeArg = eventHandlerType.GetInterfaces()
                                                     .Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEventHandler<>))
                                                     .Select(x => x.GetGenericArguments().First())
                                                     .Select(x => x.GetGenericTypeDefinition())
                                                     .ToList();

                foreach (var eventEntityGenericType in genericTypeArg)
                {
                    // eventsTypes is a deferred query, so the assembly scan reruns on every pass.
                    foreach (var eventType in eventsTypes)
                    {
                        // BaseType of T is its class constraint, so once handlers match
                        // ScheduleOnceTrigger and its subclasses. Recurring handlers match
                        // ScheduleRecurringTrigger and its subclasses, the abstract ones included.
                        // For example, EntityCreated<ScheduleDailyTrigger> is routed to
                        // OnScheduleRecurringTriggerCreatedAddBackgroundJobTrigger<ScheduleDailyTrigger>.
                        if (eventHandlerType.GetGenericArguments().First().BaseType.IsAssignableFrom(eventType))
                        {
                            bus.Subscribe(eventEntityGenericType.MakeGenericType(eventType), eventHandlerType.GetGenericTypeDefinition().MakeGenericType(eventType));
                        }
                    }
                }
            }
        }
    }
}
