/*
 * Describes one operation read from a service description: its name, return type, parameters,
 * documentation and namespace, plus the SOAP action, envelope and endpoint used to call it.
 */
namespace AlraLio.Engine.Common
{
    public class WsdlServiceOperation
    {
        public string Operation { get; set; }

        public string ReturnType { get; set; }

        public WsdOperationParam[] Parameters { get; set; }

        public string Documentation { get; set; }

        public string Namespace { get; set; }

        public string SoapAction { get; set; }

        public string SoapEnvelope { get; set; }

        public string Endpoint { get; set; }
    }
}
