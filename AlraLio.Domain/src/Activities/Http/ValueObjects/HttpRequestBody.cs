/*
 * Holds the media type and text content of a request body and copies both into a new instance on
 * Clone.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Http;

namespace AlraLio.Domain.Activities.Http.ValueObjects
{
    /// <summary>
    /// Body of a request; an empty Content sends no body.
    /// </summary>
    public class HttpRequestBody : IHttpRequestInputBody, ICloneable<HttpRequestBody>
    {
        public const int MEDIATYPE_MAX_LENGTH = 64;

        /// <summary>
        /// Leaves MediaType and Content null.
        /// </summary>
        public HttpRequestBody()
        {
        }

        public HttpRequestBody(string mediaType, string content)
        {
            MediaType = mediaType;
            Content = content;
        }

        public string MediaType { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// Strings are immutable, so the copy and the original can change independently after
        /// cloning.
        /// </summary>
        public HttpRequestBody Clone() => new HttpRequestBody(MediaType, Content);
    }
}
