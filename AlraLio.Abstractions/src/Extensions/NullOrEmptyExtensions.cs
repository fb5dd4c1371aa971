/*
 * Null-or-empty checks for strings and for typed and untyped sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio
{
    public static class NullOrEmptyExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        /// <summary>
        /// Pulls at most one element, so a lazy sequence runs only as far as its first item.
        /// </summary>
        public static bool IsNullOrEmpty(this IEnumerable source) => source == null || !source.GetEnumerator().MoveNext();
    }
}
