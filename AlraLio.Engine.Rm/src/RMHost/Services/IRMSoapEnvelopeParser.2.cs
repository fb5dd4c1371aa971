/*
 * Extracts CDATA content from a SOAP envelope using the response and result element names.
 */
using System.Xml.Linq;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public interface IRMSoapEnvelopeParser
    {
        XElement ParseCData(string xml, string responseName, string operationResultName);
    }
}
