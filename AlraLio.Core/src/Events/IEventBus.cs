/*
 * Subscribes handler types to event types and publishes events; Builder publishes its building and
 * built events here.
 */
using System;

namespace AlraLio.Core.Events
{
    public interface IEventBus
    {
        void Subscribe(Type eventType, Type handlerType);
        void Unsubscribe(Type eventType, Type handlerType);

        void Publish<TEvent>(TEvent args);
        void PublishObject(object args);

        int AmountOfSubscriptions<TEvent>();
    }
}
