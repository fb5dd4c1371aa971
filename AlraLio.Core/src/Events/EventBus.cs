/*
 * Dispatches events to the handler types kept in the shared EventsSubscriptions. Each handler is
 * taken from the service provider or, if unregistered, constructed with its dependencies. Publish
 * matches on the static type TEvent and calls IEventHandler<TEvent>.Execute. PublishObject matches
 * on the argument's run-time type and finds Execute by reflection. Handlers run synchronously in
 * subscription order, and an exception from one stops the rest.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.Events
{
    public class EventBus : IEventBus
    {
        private readonly EventsSubscriptions _subscriptions;
        private readonly IServiceProvider _services;

        public EventBus(EventsSubscriptions subscriptions, IServiceProvider services) {
            _subscriptions = subscriptions ?? throw new ArgumentNullException(nameof(subscriptions));
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public int AmountOfSubscriptions<TEvent>() {
            return _subscriptions.AmountOfSubscriptions<TEvent>();
        }

        public void Publish<TEvent>(TEvent args) {
            // Lookup is by the exact type, so subscriptions for a base or derived event type are
            // not matched.
            var subs = _subscriptions.GetHandlers(typeof(TEvent));

            foreach (var sub in subs) {
                var handler = (_services.GetService(sub) ?? ActivatorUtilities.CreateInstance(_services, sub)) as IEventHandler<TEvent>;
                handler.Execute(args);
            }
        }

        public void PublishObject(object args) {
            var subs = _subscriptions.GetHandlers(args.GetType());

            foreach (var sub in subs) {
                if (sub != null) {
                    // GetMethod needs a public Execute whose parameter type is exactly the
                    // argument's run-time type.
                    var interfaceMethod = sub.GetMethod(nameof(IEventHandler<object>.Execute), new[] { args.GetType() });
                    var handler = (_services.GetService(sub) ?? ActivatorUtilities.CreateInstance(_services, sub));
                    // Exceptions thrown by the handler arrive wrapped in
                    // TargetInvocationException.
                    interfaceMethod.Invoke(handler, new[] { args });
                }
            }
        }

        public void Subscribe(Type eventType, Type handlerType) {
            _subscriptions.Add(eventType, handlerType);
        }

        public void Unsubscribe(Type eventType, Type handlerType) {
            _subscriptions.Remove(eventType, handlerType);
        }
    }
}
