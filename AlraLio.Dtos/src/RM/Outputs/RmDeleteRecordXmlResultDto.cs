/*
 * Delete-record result with an envelope, SOAP endpoint, action, WSDL URL and host server name;
 * unlike the save and process results, it does not implement IRmXmlResultDto.
 */
namespace AlraLio.Dtos.RM.Outputs
{
    public class RmDeleteRecordXmlResultDto
    {
        public string Envelope { get; set; }
        public string SoapEndpoint { get; set; }
        public string Action { get; set; }
        public string WsdlUrl { get; set; }
        public string HostServerName { get; set; }
    }
}
