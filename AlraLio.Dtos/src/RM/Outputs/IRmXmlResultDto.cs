/*
 * Exposes outer and inner XML strings, all settable, alongside a SOAP endpoint, an action, a WSDL
 * URL and a host server name.
 */
using System;

namespace AlraLio.Dtos.RM.Outputs
{
    public interface IRmXmlResultDto
    {
        string OuterXml { get; set; }
        string InnerXml { get; set; }
        string SoapEndpoint { get; set; }
        string Action { get; set; }
        string WsdlUrl { get; set; }
        string HostServerName { get; set; }
    }
}
