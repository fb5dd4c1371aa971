/*
 * Filters resources by the runtime type of each one's ValueObject and exposes typed views.
 * ResourceOfType returns a materialized list, reusing resources that already implement
 * IResource<T> and wrapping the others in Resource<T>. SelectResourceOfType and WithType both
 * project those results to their values.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Engine.Activities
{
    public static class ResourceCollectionExtensions
    {
        public static IEnumerable<IResource<T>> ResourceOfType<T>(this IEnumerable<IResource> collection)
            where T : class
        {
            // The is T test lets subclass values match, and a null ValueObject never matches.
            return collection
                .Where(x => x.ValueObject is T)
                .Select(x => (x as IResource<T>) ?? new Resource<T>(x))
                .ToList();
        }

        public static IEnumerable<T> SelectResourceOfType<T>(this IEnumerable<IResource> collection)
            where T : class
        {
            return collection
                .ResourceOfType<T>()
                .Select(x => x.Value);
        }

        public static IEnumerable<T> WithType<T>(this IEnumerable<IResource> resources)
            where T : class
        {
            return resources
                .ResourceOfType<T>()
                .Select(x => x.Value);
        }
    }
}
