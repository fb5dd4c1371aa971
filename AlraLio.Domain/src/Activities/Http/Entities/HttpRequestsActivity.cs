using System.Collections.Generic;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Http.Serialization;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Http;

namespace AlraLio.Domain.Activities.Http.Entities
{
    /// <summary>
    /// Sends its requests in order; each response becomes a resource. The requests live in their
    /// own table, so the loader fills them in before the activity is serialized.
    /// </summary>
    [ActivityType("Http.Requests", "Requisições HTTP")]
    [ActivityResourceProvider(typeof(IHttpResponseResource), "Recurso da resposta da requisição HTTP", "http-response")]
    [ActivitySerializationLoader(typeof(HttpRequestsActivitySerializationLoader))]
    public class HttpRequestsActivity : Activity
    {
        /// <summary>
        /// Log, the stored default (1): a failed request is recorded and the next one still runs.
        /// </summary>
        public ActivityConditionalBehaviorBasic OnRequestFail { get; set; } = ActivityConditionalBehaviorBasic.Log;

        public virtual ICollection<HttpRequestMessage> Requests { get; set; }
    }
}
