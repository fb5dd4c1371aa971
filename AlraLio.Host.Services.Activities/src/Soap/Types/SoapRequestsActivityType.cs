/*
 * Output types for SOAP requests activities. SoapRequestsActivityType adds the request list and
 * the failure behavior to the generic activity fields. Each request in that list is shown through
 * SoapRequestType, which in turn shows its message through SoapMessageType.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.Soap.Types
{
    class SoapRequestsActivityType : ActivityType<SoapRequestsActivity>
    {
        public SoapRequestsActivityType(IActivityTypeServices<SoapRequestsActivity> services, IActivityLoader activityLoader) : base(services, activityLoader)
        {
            Field<ListGraphType<SoapRequestType>>()
                .Name("Requests")
                .Resolve(x => x.Source.Requests);

            // The domain value is cast to the DTO enum that the schema uses. The mapping therefore
            // relies on both enums sharing the same numeric values.
            Field<EnumerationGraphType<ActivityConditionalBehaviorBasicDto>>()
                .Name("OnRequestFail")
                .Resolve(x => (ActivityConditionalBehaviorBasicDto)x.Source.OnRequestFail);
        }
    }

    /// <summary>
    /// Maps each property of a SoapRequest to a field of the same name, read straight from the
    /// source object with no formatting.
    /// </summary>
    public class SoapRequestType : ObjectGraphType<SoapRequest>
    {
        public SoapRequestType()
        {
            Field<StringGraphType>()
            .Name("Wsdl")
            .Resolve(x => x.Source.Wsdl);

            Field<StringGraphType>()
            .Name("Endpoint")
            .Resolve(x => x.Source.Endpoint);

            Field<SoapMessageType>()
             .Name("Message")
             .Resolve(x => x.Source.Message);

            Field<IntGraphType>()
                .Name("Timeout")
                .Resolve(x => x.Source.Timeout);

            Field<StringGraphType>()
                .Name("Username")
                .Resolve(x => x.Source.Username);

            Field<StringGraphType>()
                .Name("Password")
                .Resolve(x => x.Source.Password);

            Field<StringGraphType>()
                .Name("Domain")
                .Resolve(x => x.Source.Domain);

            // The resolver's declared return type is int?, so this field can resolve to null.
            Field<IntGraphType, int?>()
                .Name("ExpectedResponseStatusCode")
                .Resolve(x => x.Source.ExpectedResponseStatusCode);

            Field<StringGraphType>()
                .Name("Description")
                .Resolve(x => x.Source.Description);
        }
    }
}
