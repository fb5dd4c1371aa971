/*
 * Holds a pair of strings and turns a sequence of such pairs into a dictionary keyed by Key.
 */
using System.Collections.Generic;

namespace AlraLio.Apis
{
    public class StringKeyValueDto
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public StringKeyValueDto(string key,string value)
        {
            Key = key;
            Value = value;
        }

        public StringKeyValueDto() { }
    }

    public static class StringKeyValueDtoExtensions
    {
        public static IDictionary<string, string> ToDictionary(this IEnumerable<StringKeyValueDto> values)
        {
            // A null sequence gives null, while an empty one gives an empty dictionary.
            if (values == null)
            {
                return null;
            }

            var dict = new Dictionary<string, string>();

            foreach (var value in values)
            {
                // Add throws on a duplicate or null key, so keys must be unique and non-null.
                dict.Add(value.Key, value.Value);
            }

            return dict;
        }
    }
}
