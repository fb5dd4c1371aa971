/*
 * Abstract base for SOAP messages handed to the engine. Action is stored here, while each subclass
 * defines how Envelope is held and how Clone copies it.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Soap;

namespace AlraLio.Domain.Activities.Soap.ValueObjects
{
    public abstract class SoapMessage : ISoapRequestInputMessage, ICloneable<SoapMessage>
    {
        public const string DEFAULT_ACTION = "";

        public string Action { get; set; } = DEFAULT_ACTION;
        public abstract string Envelope { get; set; }

        public abstract SoapMessage Clone();
    }
}
