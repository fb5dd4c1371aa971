using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Engine.Http;

namespace AlraLio.Domain.Activities.Http.Entities
{
    /// <summary>
    /// One request of an HTTP requests activity, sent as is by the HTTP engine.
    /// </summary>
    public class HttpRequestMessage : Entity, IHttpRequestInput
    {
        public const int ALIAS_MAX_LENGTH = 64;
        public const int URL_MAX_LENGTH = 1024;

        public long ActivityId { get; set; }
        public virtual HttpRequestsActivity Activity { get; set; }

        /// <summary>
        /// Shown instead of "METHOD url" in the stages when set.
        /// </summary>
        [MaxLength(ALIAS_MAX_LENGTH)]
        public string Alias { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// GET and 30 seconds, as the engine's own request input.
        /// </summary>
        public HttpMethod Method { get; set; } = HttpMethod.Get;

        [Required, MaxLength(URL_MAX_LENGTH)]
        public string Url { get; set; }

        public int Timeout { get; set; } = 30;

        public IDictionary<string, IEnumerable<string>> Headers { get; set; }
        public IDictionary<string, string> Query { get; set; }
        public IDictionary<string, string> Cookies { get; set; }

        public HttpRequestBody Body { get; set; }

        /// <summary>
        /// Turned into an "Authorization" header by the engine; null sends none.
        /// </summary>
        public AuthorizationParameters Authorization { get; set; }

        /// <summary>
        /// Null means any status code passes.
        /// </summary>
        public int? ExpectedResponseStatusCode { get; set; }

        IHttpRequestInputBody IHttpRequestInput.Body => Body;

        /// <summary>
        /// Parameterless constructor kept private for EF materialization.
        /// </summary>
        private HttpRequestMessage() { }

        public HttpRequestMessage(long id) : base(id)
        {
        }
    }
}
