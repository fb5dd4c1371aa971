/*
 * Describes a SOAP message by its action name and its envelope text.
 */
using System;

namespace AlraLio.Engine.Soap
{
    public interface ISoapRequestInputMessage
    {
        string Action { get; set; }

        string Envelope { get; set; }
    }
}
