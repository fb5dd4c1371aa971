/*
 * SOAP message as an action string plus the envelope text.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class SoapRequestMessageDto
    {
        public string Action { get; set; }
        public string Envelope { get; set; }
    }
}
