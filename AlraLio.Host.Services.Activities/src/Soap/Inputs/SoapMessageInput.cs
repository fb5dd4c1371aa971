/*
 * Input type for a SOAP message. Action is optional and defaults to an empty string, while
 * Envelope is required.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Soap;

namespace AlraLio.Host.Services.Activities.Soap.Inputs
{
    class SoapMessageInput : InputObjectGraphType<SoapMessageDto>
    {
        public SoapMessageInput()
        {
            Field<StringGraphType>().Name("Action").DefaultValue("");
            Field(x => x.Envelope, nullable: false);
        }
    }
}
