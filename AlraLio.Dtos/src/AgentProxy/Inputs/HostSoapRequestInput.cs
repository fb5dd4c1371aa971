namespace AlraLio.Dtos.AgentProxy.Inputs
{
    /// <summary>
    /// One SOAP request sent to Endpoint through the named server.
    /// </summary>
    public class HostSoapRequestInput
    {
        public string ServerName { get; set; }
        public string Endpoint { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public ProxySoapMessageDto Message { get; set; }
    }
}
