/*
 * No-op IEventBus exposed through the Singleton base: publishing does nothing, subscriptions are
 * discarded, and the subscription count is always zero.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Core.Events
{    
    [ExcludeFromCodeCoverage]
    public class NullEventBus : Singleton<NullEventBus>, IEventBus
    {
        public int AmountOfSubscriptions<TEvent>() {
            return 0;
        }

        public void Publish<TEvent>(TEvent args) {
        }

        public void Subscribe(Type eventType, Type handlerType) {
        }

        public void Unsubscribe(Type eventType, Type handlerType) {
        }

        public void PublishObject(object args) {
        }
    }
}
