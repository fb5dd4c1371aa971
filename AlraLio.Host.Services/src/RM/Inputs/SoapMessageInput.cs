using GraphQL.Types;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Inputs
{
    /// <summary>
    /// GraphQL input for a SOAP message, where only the envelope is required.
    /// </summary>
    internal class SoapMessageInput : InputObjectGraphType<SoapRequestMessageDto>
    {
        public SoapMessageInput()
        {
            // AlraLio.Host.Services.Activities names its activities' SOAP message input "SoapMessageInput"; one schema holds both.
            Name = "RmSoapMessageInput";

            // An omitted action defaults to the empty string, not null.
            Field<StringGraphType>("action")
                .Description("Action do SOAP")
                .DefaultValue("");

            Field<NonNullGraphType<StringGraphType>>("envelope")
                .Description("Envelope SOAP XML");
        }
    }
}
