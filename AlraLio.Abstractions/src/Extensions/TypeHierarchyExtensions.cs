using System;
using System.Collections.Generic;

namespace AlraLio
{
    public static class TypeHierarchyExtensions
    {
        /// <summary>The base classes of <paramref name="type"/>, nearest first, up to <see cref="object"/>; the type itself is not included.</summary>
        public static IEnumerable<Type> GetAllBaseTypes(this Type type)
        {
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                yield return baseType;
        }
    }
}
