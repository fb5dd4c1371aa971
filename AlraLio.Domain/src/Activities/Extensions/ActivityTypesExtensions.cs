using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraLio.Abstractions.Reflection;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Extensions
{
    public static class ActivityTypesExtensions
    {
        /// <summary>
        /// The concrete activity types of the product's loaded assemblies.
        /// </summary>
        public static IEnumerable<Type> GetActivityTypes(this AppDomain domain)
        {
            return domain.GetAlraLioTypes()
                         .Where(x => typeof(Activity).IsAssignableFrom(x) && !x.IsAbstract)
                         .ToList();
        }

        /// <summary>
        /// The distinct group names declared on those types by ActivityGroupAttribute.
        /// </summary>
        public static IEnumerable<string> GetActivityGroupNames(this AppDomain domain)
        {
            return domain.GetActivityTypes()
                         .Select(x => x.GetCustomAttribute<ActivityGroupAttribute>()?.Name)
                         .Where(x => x != null)
                         .Distinct()
                         .ToList();
        }
    }
}
