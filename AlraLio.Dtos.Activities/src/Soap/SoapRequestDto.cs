namespace AlraLio.Dtos.Activities.Soap
{
    /// <summary>
    /// One SOAP request of a SOAP requests activity; Timeout defaults to 30 when omitted.
    /// </summary>
    public class SoapRequestDto
    {
        public string Wsdl { get; set; }
        public string Endpoint { get; set; }
        public SoapMessageDto Message { get; set; }
        public int Timeout { get; set; } = 30;
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string Description { get; set; }
        public int? ExpectedResponseStatusCode { get; set; }
    }
}
