/*
 * Maps event types to handler types in a plain Dictionary of lists. Duplicate handlers are kept,
 * and Remove drops every copy. Order within a list is subscription order, which the bus follows
 * when publishing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Core.Events
{
    public class EventsSubscriptions
    {
        private readonly IDictionary<Type, List<Type>> _subscriptions = new Dictionary<Type, List<Type>>();

        public int AmountOfSubscriptions<TEvent>() {
            if (_subscriptions.ContainsKey(typeof(TEvent))) {
                return _subscriptions[typeof(TEvent)].Count;
            }

            return 0;
        }

        public void Add(Type eventType, Type handlerType) {
            // The key is created before the handler is checked, so a rejected handler still leaves
            // an empty list for the event type.
            EnsureSubscriptionsContainsKey(eventType);

            // The check accepts a handler implementing IEventHandler<> for any event type.
            var isNotValidHandle = !handlerType.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEventHandler<>));

            if (isNotValidHandle) {
                throw new InvalidOperationException($"{handlerType.Name} não implementa IEventHandler<{eventType.Name}>");
            }

            _subscriptions[eventType].Add(handlerType);
        }

        public ICollection<Type> GetHandlers(Type eventType) {
            if (_subscriptions.ContainsKey(eventType)) {
                // Returns the stored list itself, so callers see later Add and Remove changes.
                return _subscriptions[eventType];
            }

            // An unknown event type yields a fresh empty list, which is not stored.
            return new List<Type>();
        }

        public void Remove(Type eventType, Type handlerType) {
            if (_subscriptions.ContainsKey(eventType)) {
                // RemoveAll drops every copy of the handler. The event key stays even when its
                // list becomes empty.
                _subscriptions[eventType].RemoveAll(x => x == handlerType);
            }
        }

        private void EnsureSubscriptionsContainsKey(Type t) {
            if (!_subscriptions.ContainsKey(t)) {
                _subscriptions.Add(t, new List<Type>());
            }
        }
    }
}
