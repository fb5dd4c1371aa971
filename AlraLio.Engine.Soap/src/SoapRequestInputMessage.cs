/*
 * Plain settable implementation of the SOAP message with action and envelope.
 */
using System;

namespace AlraLio.Engine.Soap
{
    public class SoapRequestInputMessage : ISoapRequestInputMessage
    {
        public string Action { get; set; }
        public string Envelope { get; set; }
    }
}
