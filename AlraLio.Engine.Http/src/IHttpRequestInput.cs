using System.Collections.Generic;

namespace AlraLio.Engine.Http
{
    public interface IHttpRequestInput
    {
        HttpMethod Method { get; set; }

        /// <summary>
        /// BaseAddress + Url
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// Time in Seconds
        /// </summary>
        int Timeout { get; set; }
        /// <summary>
        /// Added to the request as-is; a null dictionary is skipped.
        /// </summary>
        IDictionary<string, IEnumerable<string>> Headers { get; set; }
        /// <summary>
        /// Appended to the Url's query string, each key and value escaped.
        /// </summary>
        IDictionary<string, string> Query { get; set; }
        IDictionary<string, string> Cookies { get; set; }

        IHttpRequestInputBody Body { get; }
    }
}
