/*
 * Declares the SOAP requests activity type, registered under the key Soap.Requests, which produces
 * ISoapResponseResource resources and holds the requests plus the behavior applied when one fails.
 */
using System.Collections.Generic;

using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Soap;

namespace AlraLio.Domain.Activities.Soap.Entities
{
    [ActivityType("Soap.Requests", "Requisições SOAP")]
    [ActivityResourceProvider(typeof(ISoapResponseResource), "Recurso da resposta da requisição SOAP", "soap-response")]
    public class SoapRequestsActivity : Activity
    {
        public const ActivityConditionalBehaviorBasic DEFAULT_ONREQUESTFAIL = ActivityConditionalBehaviorBasic.Log;

        /// <summary>
        /// Starts empty, and the requests validation rejects it until at least one request is
        /// added.
        /// </summary>
        public ICollection<SoapRequest> Requests { get; set; } = new List<SoapRequest>();

        public ActivityConditionalBehaviorBasic OnRequestFail { get; set; } = DEFAULT_ONREQUESTFAIL;
    }
}
