using System;
using System.Collections.Generic;

namespace AlraLio
{
    public static class ForEachExtensions
    {
        /// <summary>Runs <paramref name="action"/> on each item, in order; a null or empty source does nothing.</summary>
        public static void IfNotNullOrEmptyForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source.IsNullOrEmpty())
                return;

            foreach (var item in source)
                action(item);
        }
    }
}
