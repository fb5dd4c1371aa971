/*
 * Process-request XML result exposed through IRmXmlResultDto: outer and inner XML plus the SOAP
 * endpoint, action, WSDL URL and host server name.
 */
namespace AlraLio.Dtos.RM.Outputs
{
    public class RmProcessRequestXmlResultDto : IRmXmlResultDto
    {
        public string OuterXml { get; set; }
        public string InnerXml { get; set; }
        public string SoapEndpoint { get; set; }
        public string Action { get; set; }
        public string WsdlUrl { get; set; }
        public string HostServerName { get; set; }
    }
}
