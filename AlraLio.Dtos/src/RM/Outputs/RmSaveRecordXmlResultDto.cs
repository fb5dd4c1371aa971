/*
 * Save-record counterpart with the same six fields, also exposed through IRmXmlResultDto.
 */
namespace AlraLio.Dtos.RM.Outputs
{
    public class RmSaveRecordXmlResultDto : IRmXmlResultDto
    {
        public string OuterXml { get; set; }
        public string InnerXml { get; set; }
        public string SoapEndpoint { get; set; }
        public string Action { get; set; }
        public string WsdlUrl { get; set; }
        public string HostServerName { get; set; }
    }
}
