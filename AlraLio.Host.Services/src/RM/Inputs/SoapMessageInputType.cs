/*
 * Expression-based input for SoapRequestMessageDto: Action is nullable, while Envelope is inferred
 * as non-null.
 */
using GraphQL.Types;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Inputs
{
    internal class SoapMessageInputType : InputObjectGraphType<SoapRequestMessageDto>
    {
        public SoapMessageInputType()
        {
            Name = nameof(SoapMessageInputType);
            Field<string>(x => x.Action, true);
            Field<string>(x => x.Envelope);
        }
    }
}
