/*
 * Trial SOAP call: a server name, an endpoint, the message to send, and login credentials.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class TestSoapRequestDto
    {
        public string ServerName { get; set; }
        public string Endpoint { get; set; }
        public SoapRequestMessageDto Message { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
