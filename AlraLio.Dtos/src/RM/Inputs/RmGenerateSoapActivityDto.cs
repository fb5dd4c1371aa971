/*
 * Input for generating a SOAP activity: the WSDL and endpoint, the request message, a username,
 * password and domain, and the new activity's name, description, version and user group.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class RmGenerateSoapActivityDto
    {
        public string Wsdl { get; set; }
        public string Endpoint { get; set; }
        /// <summary>
        /// Defaults to 30 when the caller leaves it unset.
        /// </summary>
        public int Timeout { get; set; } = 30;
        public SoapRequestMessageDto Message { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string ActivityName { get; set; }
        public string ActivityDescription { get; set; }
        public string Version { get; set; }
        public long UserGroupId { get; set; }
    }
}
