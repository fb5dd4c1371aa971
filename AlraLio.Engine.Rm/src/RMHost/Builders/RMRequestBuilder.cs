using System.Xml.Linq;
using AlraLio.Abstractions.Patterns;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Outputs;

namespace AlraLio.Engine.Rm.RMHost.Builders;

/// <summary>
/// Base for RM SOAP request builders, holding two SOAP 1.1 envelopes that use the soapenv and tot
/// prefixes and have an empty Header. Derived builders set _root and _outerXml and call the
/// protected setters. Build places _root in the real envelope and returns it as text along with the
/// endpoint data. BuildWithPlaceholders places _outerXml in the second envelope and returns a
/// result DTO holding a CDATA {InnerXml} token, with the inner XML kept separately.
/// </summary>
public abstract class RMRequestBuilder : Builder<RMHostRequest>, IRMRequestBuilder
{
    private readonly XElement _envelopeRootElement;
    private readonly XElement _envelopeBodyElement;
    
    /// <summary>
    /// A separate envelope keeps the placeholder output apart from the real payload tree.
    /// </summary>
    private readonly XElement _envelopeRootElementForPlaceholders;
    private readonly XElement _envelopeBodyElementForPlaceholders;
    
    private string _action;
    private string _soapEndpoint;
    private string _wsdlUrl;
    private string _hostServerName;
    
    protected XNamespace _envelopeSoapEnvNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
    protected XNamespace _envelopeTotNamespace = "http://www.valrelin.com/";
    
    protected XElement _root;
    protected XElement _outerXml;
    protected string _innerXml;
    
    public RMRequestBuilder()
    {
        _envelopeBodyElement = new XElement(_envelopeSoapEnvNamespace + "Body");
        
        _envelopeRootElement = new XElement(_envelopeSoapEnvNamespace + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soapenv", _envelopeSoapEnvNamespace),
            new XAttribute(XNamespace.Xmlns + "tot", _envelopeTotNamespace),
            new XElement(_envelopeSoapEnvNamespace + "Header"),
            _envelopeBodyElement
        );
        
        _envelopeBodyElementForPlaceholders = new XElement(_envelopeSoapEnvNamespace + "Body");
        
        _envelopeRootElementForPlaceholders = new XElement(_envelopeSoapEnvNamespace + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soapenv", _envelopeSoapEnvNamespace),
            new XAttribute(XNamespace.Xmlns + "tot", _envelopeTotNamespace),
            new XElement(_envelopeSoapEnvNamespace + "Header"),
            _envelopeBodyElementForPlaceholders
        );
    }

    public override RMHostRequest Build()
    {
        // A derived operation method must set _root first. XElement.ToString serializes the
        // envelope with indentation.
        _envelopeBodyElement.Add(_root);

        return new RMHostRequest()
        {
            Action = _action,
            SoapEndpoint = _soapEndpoint,
            WsdlUrl = _wsdlUrl,
            HostServerName = _hostServerName,
            
            Envelope = _envelopeRootElement.ToString()
        };
    }

    protected void WithAction(string action)
    {
        _action = action;
    }
    
    protected void WithSoapEndpoint(string endpoint)
    {
        _soapEndpoint = endpoint;
    }

    protected void WithWsdlUrl(string wsdlUrl)
    {
        _wsdlUrl = wsdlUrl;
    }
    
    public T BuildWithPlaceholders<T>() where T : IRmXmlResultDto, new()
    {
        _envelopeBodyElementForPlaceholders.Add(_outerXml);

        // XElement escapes the placeholder text to &lt;![CDATA[{InnerXml}]]&gt;. This replace
        // restores a real CDATA section around the {InnerXml} token that matches the InnerXml
        // property.
        var outerXml = _envelopeRootElementForPlaceholders.ToString().Replace("&lt;![CDATA[{InnerXml}]]&gt;", "<![CDATA[{InnerXml}]]>");

        return new T()
        {
            Action = _action,
            SoapEndpoint = _soapEndpoint,
            WsdlUrl = _wsdlUrl,
            
            OuterXml = outerXml,
            InnerXml = _innerXml,
            
            HostServerName = _hostServerName
        };
    }

    protected void WithHostServerName(string hostServerName)
    {
        _hostServerName = hostServerName;
    }
}
