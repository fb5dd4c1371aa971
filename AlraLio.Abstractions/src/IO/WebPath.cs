using System;

namespace AlraLio.Abstractions.IO
{
    public static class WebPath
    {
        /// <summary>An absolute HTTP or HTTPS URL, e.g. http://host:6060.</summary>
        public static bool IsValid(string url)
            => Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
}
