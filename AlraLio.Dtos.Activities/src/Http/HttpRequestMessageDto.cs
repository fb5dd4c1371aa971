/*
 * Describes one HTTP request with its target, payload, headers and authorization; its collections,
 * body and authorization all start null.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Activities.Http
{
    public class HttpRequestMessageDto : EntityDto
    {
        public string Alias { get; set; }
        /// <summary>
        /// Method defaults to zero, which no HttpRequestMethodDto member uses.
        /// </summary>
        public HttpRequestMethodDto Method { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public ICollection<HttpRequestHeaderDto> Headers { get; set; }
        public ICollection<StringKeyValueDto> Query { get; set; }
        public ICollection<StringKeyValueDto> Cookies { get; set; }
        public HttpRequestBodyDto Body { get; set; }
        public HttpAuthorizationDto Authorization { get; set; }
        /// <summary>
        /// Timeout starts at 30 unless a caller sets it.
        /// </summary>
        public int Timeout { get; set; } = 30;
        public int? ExpectedResponseStatusCode { get; set; }
    }
}
