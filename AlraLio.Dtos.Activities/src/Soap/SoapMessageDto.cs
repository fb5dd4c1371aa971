/*
 * A SOAP message as an action string and an envelope string.
 */
namespace AlraLio.Dtos.Activities.Soap
{
    public class SoapMessageDto
    {
        public string Action { get; set; }

        public string Envelope { get; set; }
    }
}
