using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Abstractions.Reflection
{
    public static class AppDomainExtensions
    {
        /// <summary>
        /// Every type of the loaded assemblies whose name starts with "AlraLio" (the product's own
        /// assemblies, where engines, handlers and activity types are looked up).
        /// </summary>
        public static IEnumerable<Type> GetAlraLioTypes(this AppDomain domain)
        {
            return domain.GetAssemblies()
                         .Where(x => x.GetName().Name.StartsWith("AlraLio"))
                         .SelectMany(x => x.GetTypes());
        }
    }
}
