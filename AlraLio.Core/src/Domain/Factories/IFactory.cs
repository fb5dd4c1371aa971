/*
 * Creates new entities or modifies existing ones through a builder, either returning the builder
 * or applying an action and returning the result.
 */
using System;
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Core.Domain.Factories
{
    public interface IFactory<T, TBuilder>
        where T : new()
        where TBuilder : Builder<T>
    {
        TBuilder New();
        T New(Action<TBuilder> action);

        TBuilder Modify(T instance);
        T Modify(T instance, Action<TBuilder> action);
    }
}
