/*
 * Builds a URL by appending the dictionary's pairs as a query string, with each key and value
 * percent-escaped and the pairs joined by '&'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlraLio.Core.Api
{
    public static class ApiUrlBuilder
    {
        public static string Build(
            string baseUrl,
            IDictionary<string, string> queryStringParams)
        {
            // With no parameters the result is baseUrl alone.
            if (queryStringParams.IsNullOrEmpty())
                return baseUrl;

            StringBuilder url = new StringBuilder(baseUrl);
            url.Append("?");

            foreach (var kvp in queryStringParams)
            {
                // Escaping turns any '?' in a key or value into %3F, so a trailing '?' can only
                // mean no pair has been written yet, and the first pair gets no '&'; e.g. {a:"1",
                // b:"x y"} gives base?a=1&b=x%20y.
                if (url[url.Length - 1] != '?')
                    url.Append("&");

                url.Append(Uri.EscapeDataString(kvp.Key));
                url.Append("=");
                url.Append(Uri.EscapeDataString(kvp.Value));
            }

            return url.ToString();
        }
    }
}
