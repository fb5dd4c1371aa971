using System;
using System.Collections.Generic;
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

        // The argument stays a dictionary until GetArgument converts it to the type asked for.
        public override object ParseDictionary(IDictionary<string, object> value) => value;
    }
}
