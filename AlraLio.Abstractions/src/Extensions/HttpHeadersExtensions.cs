/*
 * Adds an HTTP Basic Authorization header to a dictionary that maps each header name to its
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlraLio.Abstractions.Extensions
{
    public static class HttpHeadersExtensions
    {
        /// <summary>Sets "Authorization: Basic base64(username:password)" (UTF-8) on a header dictionary.</summary>
        public static void AddBasicAuthorizationHeader(this IDictionary<string, IEnumerable<string>> headers, string username, string password)
        {
            var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{username}:{password}"));
            // Add throws when Authorization is already present instead of replacing it.
            headers.Add("Authorization", new[] { $"Basic {credentials}" });
        }
    }
}
