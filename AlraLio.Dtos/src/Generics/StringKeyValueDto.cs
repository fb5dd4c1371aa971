/*
 * String key/value pair, with an extension method that turns a sequence of pairs into a
 * dictionary.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Generics
{
    public class StringKeyValueDto
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public StringKeyValueDto() { }

        public StringKeyValueDto(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }

    public static class StringKeyValueDtoExtensions
    {
        /// <summary>
        /// Returns null for a null sequence. Otherwise it adds the pairs in order, so a repeated
        /// key makes Dictionary.Add throw ArgumentException, and a null key throws
        /// ArgumentNullException. For example, keys A, B, A fail on the third pair.
        /// </summary>
        public static IDictionary<string, string> ToDictionary(this IEnumerable<StringKeyValueDto> values)
        {
            if (values == null)
                return null;

            var result = new Dictionary<string, string>();
            foreach (var value in values)
            {
                result.Add(value.Key, value.Value);
            }
            return result;
        }
    }
}
