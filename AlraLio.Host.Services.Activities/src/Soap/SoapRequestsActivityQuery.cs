/*
 * Exposes read queries for SOAP requests activities under "soapRequests". It adds nothing beyond
 * the generic ActivityQuery base, which receives the injected services.
 */
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Soap.Types;

namespace AlraLio.Host.Services.Activities.Soap
{
    [ActivityQuery("soapRequests", "Atividades de requisições SOAP")]
    internal class SoapRequestsActivityQuery : ActivityQuery<SoapRequestsActivity, SoapRequestsActivityType>
    {
        public SoapRequestsActivityQuery(IActivityQueryServices<SoapRequestsActivity> services) : base(services)
        {
        }
    }
}
