using System;
using GraphQL.Types;
using AlraLio.Engine.Soap;

namespace AlraLio.Agent.Services.Proxies.Soap.Input
{
    public class SoapRequestMessageInput : InputObjectGraphType<ISoapRequestInputMessage>
    {
        public SoapRequestMessageInput()        
        {
            Field(x => x.Envelope);
            Field(x => x.Action);
        }
    }
}
