/*
 * Input for a SOAP requests activity. It adds two things to the generic activity input: a list of
 * requests, which is itself nullable, and the behavior to apply when a request fails.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Soap;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Soap.Inputs
{
    class SoapRequestsActivityInput : ActivityInput<SoapRequestsActivityDto>
    {
        public SoapRequestsActivityInput()
        {
            Field<ListGraphType<SoapRequestInput>>("Requests");
            Field<EnumerationGraphType<ActivityConditionalBehaviorBasicDto>>("OnRequestFail");
        }
    }
}
