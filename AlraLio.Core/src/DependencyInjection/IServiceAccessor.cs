/*
 * Resolves services by generic type or by Type, either optionally or as required.
 */
using System;

namespace AlraLio.Core.DependencyInjection
{
    public interface IServiceAccessor
    {
        T GetService<T>();
        T GetRequiredService<T>();
        object GetService(Type t);
        object GetRequiredService(Type t);
    }
}
