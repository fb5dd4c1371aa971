/*
 * A SOAP message whose envelope is stored as given text; Clone copies both Action and Envelope
 * into a new instance.
 */
namespace AlraLio.Domain.Activities.Soap.ValueObjects
{
    public class PlainSoapMessage : SoapMessage
    {
        public override string Envelope { get; set; }

        public override SoapMessage Clone()
        {
            return new PlainSoapMessage
            {
                Action = base.Action,
                Envelope = this.Envelope
            };
        }
    }
}
