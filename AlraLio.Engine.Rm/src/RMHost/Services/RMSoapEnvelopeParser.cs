/*
 * Pulls out the XML document that an RM SOAP response carries as text. It walks from the envelope
 * root to Body, then to the named response element and the named result element, and parses that
 * element's text as a new XElement.
 */
using System;
using System.Xml.Linq;
using System.Web;
using AlraLio.Engine.Rm.Exceptions;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    /// <summary>
    /// Representa um parser para <see cref="XElement"/>.
    /// </summary>

    public class RMSoapEnvelopeParser : IRMSoapEnvelopeParser
    {
        #region Public methods

        public XElement ParseCData(string xml, string responseName, string operationResultName)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                throw new ArgumentException("O XML é obrigatório.", nameof(xml));
            }

            var doc = XDocument.Parse(xml);
            // This is the standard SOAP 1.1 envelope namespace. Body must be in it, and the two
            // named elements must be in the service namespace below, or the lookup yields null.
            var soap = XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/");
            var tns = XNamespace.Get("http://www.valrelin.com/");

            // Each step takes the first direct child, so elements nested deeper or in other
            // namespaces are not found.
            var operationResultElement = doc.Root?.Element(soap + "Body")?.Element(tns + responseName)?.Element(tns + operationResultName);

            if (operationResultElement == null)
            {
                throw new InvalidRMOperationXmlException("Não foi possível encontrar o elemento '" + operationResultName + "' no XML fornecido.");
            }

            var operationResultElementValue = operationResultElement.Value;
            // Text that starts with '<' after leading whitespace is parsed as is; otherwise it is
            // HTML-decoded first, e.g. '&lt;Job/&gt;' becomes '<Job/>'.
            var xmlResult = operationResultElementValue.TrimStart().StartsWith("<")
                                ? operationResultElementValue
                                : HttpUtility.HtmlDecode(operationResultElementValue);

            // Malformed result text throws XmlException from here.
            return XElement.Parse(xmlResult);
        }

        #endregion
    }
}
