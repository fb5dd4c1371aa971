/*
 * Groups everything sent with a REST call apart from the URL and auth: the body, URL parameters,
 * headers, cookies and a CookieContainer.
 */
using System.Collections.Generic;
using System.Net;

namespace AlraLio.Engine.Common
{
    public interface IRestTestParameters
    {
        BodyParameters BodyParameters { get; set; }
        /// <summary>
        /// Lists built with RestParameters.GetParams are null for a null or empty input array, so
        /// readers of these properties must allow null.
        /// </summary>
        IEnumerable<RestParameters> UrlParameters { get; set; }

        IEnumerable<RestParameters> HeaderParameters { get; set; }

        IEnumerable<RestParameters> CookiesParameters { get; set; }

        CookieContainer CookieContainer { get; set; }
    }
}
