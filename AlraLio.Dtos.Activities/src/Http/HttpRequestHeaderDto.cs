/*
 * Defines a header with one key and many values, and an extension that turns a header sequence
 * into a key-to-values dictionary.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Activities.Http
{
    public class HttpRequestHeaderDto
    {
        public string Key { get; set; }
        public ICollection<string> Values { get; set; }
    }

    public static class HttpRequestHeaderDtoExtensions
    {
        public static IDictionary<string, IEnumerable<string>> ToDictionary(this IEnumerable<HttpRequestHeaderDto> values)
        {
            if (values == null)
            {
                return null;
            }

            var dictionary = new Dictionary<string, IEnumerable<string>>();

            foreach (var value in values)
            {
                // Add throws on a duplicate or null Key, and the stored value is the header's own
                // Values reference.
                dictionary.Add(value.Key, value.Values);
            }

            return dictionary;
        }
    }
}
