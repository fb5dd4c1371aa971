/*
 * Output of RMRequestBuilder.Build: the serialized SOAP envelope plus the action, endpoint, WSDL
 * URL and host server name.
 */
namespace AlraLio.Engine.Rm.RMHost.Outputs
{
    public class RMHostRequest
    {
        public string Action { get; set; }

        public string SoapEndpoint { get; set; }

        public string WsdlUrl { get; set; }

        public string Envelope { get; set; }

        public string HostServerName { get; set; }
    }
}
