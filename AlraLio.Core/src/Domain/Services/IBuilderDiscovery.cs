/*
 * Maps object types to their builder types, one at a time or as a whole map.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Core.Domain.Services
{
    public interface IBuilderDiscovery
    {
        Type GetBuilderType(Type objectType);
        IDictionary<Type, Type> GetMap();
    }
}
