/*
 * RestParameters is a key/value pair used for URL, header and cookie parameters; BodyParameters
 * holds a request body as form data or raw text, with a content type.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Common
{
    public class RestParameters
    {
        public string Key { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Copies each pair, in order, into a new list; for example, two pairs give a two-item
        /// list. A null or empty array returns null rather than an empty sequence.
        /// </summary>
        public static IEnumerable<RestParameters> GetParams(KeyValuePair<string, string>[] parms)
        {
            if (parms == null || parms.Length == 0) return null;

            var p = new List<RestParameters>();

            foreach (var item in parms)
            {
                p.Add(new RestParameters() { Key = item.Key, Value = item.Value });
            }

            return p;
        }
    }

    public class BodyParameters
    {
        public IEnumerable<RestParameters> FormData { get; set; }

        public string Raw { get; set; }

        public string ContentType { get; set; }
    }
}
