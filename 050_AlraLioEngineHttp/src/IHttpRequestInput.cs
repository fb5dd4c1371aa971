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
        /// Accepted here, though the request handler never reads this value.
        /// </summary>
        IDictionary<string, string> Query { get; set; }
        IDictionary<string, string> Cookies { get; set; }

        IHttpRequestInputBody Body { get; }
    }
}
