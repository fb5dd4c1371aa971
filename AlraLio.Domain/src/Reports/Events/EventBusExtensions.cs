/*
 * Registers, by reflection, a closed event handler for each pairing of a generic report handler
 * with a matching ReportRequest type. It scans the loaded AlraLio assemblies twice: once for every
 * type assignable to ReportRequest, and once for generic classes that implement IEventHandler<>
 * and whose own type parameter is a ReportRequest type. It then subscribes each handler's event
 * type, closed over each request type the handler accepts.
 */
using System;
using System.Linq;
using System.Reflection;
using AlraLio.Core.Events;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Events
{
    public static class EventBusExtensions
    {
        public static void AutoSubscribeReportRequestsEventHandlers(this IEventBus bus)
        {
            // Only assemblies whose name starts with "AlraLio" are scanned; those must already be
            // loaded into the domain.
            var reportRequestDerivedTypes = AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.FullName.StartsWith("AlraLio"))
                .SelectMany(x => x.GetTypes()).Where(x => typeof(ReportRequest).IsAssignableFrom(x));

            // A handler qualifies only if it is itself a generic type and its first type parameter
            // is assignable to ReportRequest, such as
            // OnReportByVersionAndUserGroupsRequestCreatedEnqueue<T>.
            var eventHandlersTypes = AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.FullName.StartsWith("AlraLio"))
                .SelectMany(x => x.GetTypes())
                .Where(x => x.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEventHandler<>)))
                .Where(x => x.IsGenericType)
                .Where(x => typeof(ReportRequest).IsAssignableFrom(x.GetGenericArguments().First()));

            foreach (var eventHandlerType in eventHandlersTypes)
            {
                // For each IEventHandler<> that the handler implements, this takes the event
                // argument type, e.g. EntityCreated<T>, and reduces it to its open definition
                // EntityCreated<>.
                foreach (var interfaceType in eventHandlerType.GetInterfaces().Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEventHandler<>)).Select(x => x.GetGenericArguments().First()).Select(x => x.GetGenericTypeDefinition()).ToList())
                {
                    foreach (var reportRequestDerivedType in reportRequestDerivedTypes)
                    {
                        // For a generic parameter, BaseType is its class constraint. With T :
                        // ReportByVersionAndUserGroupsRequest, that constraint is matched against
                        // every type assignable to it.
                        if (eventHandlerType.GetGenericArguments().First().BaseType.IsAssignableFrom(reportRequestDerivedType))
                        {
                            // Example: this subscribes
                            // EntityCreated<ReportByVersionAndUserGroupsRequest> to
                            // OnReportByVersionAndUserGroupsRequestCreatedEnqueue<ReportByVersionAndUserGroupsRequest>.
                            bus.Subscribe(interfaceType.MakeGenericType(reportRequestDerivedType), eventHandlerType.GetGenericTypeDefinition().MakeGenericType(reportRequestDerivedType));
                        }
                    }
                }
            }
        }
    }
}
