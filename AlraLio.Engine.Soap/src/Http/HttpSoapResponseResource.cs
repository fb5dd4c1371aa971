/*
 * Settable holder that the SOAP handler fills with the parsed reply XML and HTTP status.
 */
using System.Xml.Linq;

namespace AlraLio.Engine.Soap.Http
{
    internal class HttpSoapResponseResource :
        IHttpSoapResponseResource
    {
        public int StatusCode { get; set; }
        public bool IsSuccessStatusCode { get; set; }
        public XElement Document { get; set; }
    }
}
