using System.Collections.Generic;

namespace AlraLio.Abstractions.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value stored under key when it is a T; default(T) when the key is missing or holds
        /// another type.
        /// </summary>
        public static T GetValueOrDefault<T>(this IDictionary<string, object> dictionary, string key)
        {
            return dictionary != null && dictionary.TryGetValue(key, out var value) && value is T typed ? typed : default;
        }
    }
}
