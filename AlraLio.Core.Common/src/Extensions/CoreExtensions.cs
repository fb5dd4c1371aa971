/*
 * Adds a key-based Except that keeps each item of a sequence whose key matches no item of another
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Core.Common.Extensions
{
    public static class CoreExtensions
    {
        public static IEnumerable<T> Except<T, TKey>(this IEnumerable<T> items,
                                                     IEnumerable<T> other,
                                                     System.Func<T, TKey> getKey)
        {
            // Left outer join on the key: unmatched items pair with a default element and pass the
            // filter. Example: item keys 1, 2, 3 against other key 2 yield items 1 and 3.
            return from item in items
                   join otherItem in other on getKey(item) equals getKey(otherItem) into tempItems
                   from temp in tempItems.DefaultIfEmpty()
                   where ReferenceEquals(temp, null) || temp.Equals(default(T))
                   select item;
        }
    }
}
