/*
 * Output type that exposes a SOAP message's Action and Envelope as plain strings, read directly
 * from the source value.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Soap.ValueObjects;

namespace AlraLio.Host.Services.Activities.Soap.Types
{
    class SoapMessageType : ObjectGraphType<SoapMessage>
    {
        public SoapMessageType()
        {
            Field<StringGraphType>()
            .Name("Action")
            .Resolve(x => x.Source.Action);

            Field<StringGraphType>()
                .Name("Envelope")
                .Resolve(x => x.Source.Envelope);
        }
    }
}
