/*
 * Assembles SOAP requests for the RM data server web service, with one public method per
 * operation. Each method first derives the SOAP endpoint and WSDL URL from the host URL.
 * CreateOperationElements then sets the SOAPAction and starts two parallel operation elements, and
 * the Add helpers append the same children to both, in call order. _root feeds the real envelope
 * built by the base Build, while _outerXml feeds BuildWithPlaceholders, where the record XML is
 * replaced by a CDATA token. Each method returns this, so a call chains into Build.
 */
using System.Xml.Linq;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Enums;

namespace AlraLio.Engine.Rm.RMHost.Builders;

public class RMDataServerRequestBuilder : RMRequestBuilder, IRMDataServerRequestBuilder
{
    /// <summary>
    /// These relative paths are resolved against the host URL after FormatRmHostUrl has given it a
    /// trailing slash.
    /// </summary>
    public const string WSDL_URL_PATH = "wsDataServer/MEX?wsdl";
    public const string SOAP_ENDPOINT_PATH = "wsDataServer/IwsDataServer";
    public const string ACTION_TEMPLATE = "http://www.valrelin.com/IwsDataServer/{0}";
    
    public IRMDataServerRequestBuilder GetSchema(RMHostGetSchemaRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);
        CreateOperationElements(RMOperations.GetSchema);

        AddDataServerName(input.DataServerName);
        // GetSchema always sends an empty Contexto element instead of leaving the element out.
        AddContext(string.Empty);

        return this;
    }

    public IRMDataServerRequestBuilder GetReadView(RmDataServerReadViewRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);
        CreateOperationElements(RMOperations.ReadView);

        AddDataServerName(input.DataServerName);
        AddFilter(input.Filter);
        AddContext(input.Context);

        return this;
    }

    public IRMDataServerRequestBuilder GetReadRecord(RmDataServerReadRecordRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);
        CreateOperationElements(RMOperations.ReadRecord);

        AddDataServerName(input.DataServerName);
        AddPrimaryKey(input.PrimaryKey);
        AddContext(input.Context);

        return this;
    }

    public IRMDataServerRequestBuilder SaveRecord(RmDataServerSaveRecordRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);
        CreateOperationElements(RMOperations.SaveRecord);

        AddDataServerName(input.DataServerName);
        AddXml(input.RecordData);
        AddContext(input.Context);

        return this;
    }

    public IRMDataServerRequestBuilder DeleteRecordByKey(RmDataServerDeleteRecordByKeyRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);
        CreateOperationElements(RMOperations.DeleteRecordByKey);

        AddDataServerName(input.DataServerName);
        AddPrimaryKey(input.PrimaryKey);
        AddContext(input.Context);

        return this;
    }

    private void CreateOperationElements(RMOperations operation)
    {
        // This must run before any Add helper, because those helpers append to _root and
        // _outerXml, which are null until set here. The action puts the operation name into
        // ACTION_TEMPLATE, so ReadView ends in IwsDataServer/ReadView.
        WithAction(operation.ToString());
        
        _root = new XElement(_envelopeTotNamespace + operation.ToString());
        _outerXml = new XElement(_envelopeTotNamespace + operation.ToString());
    }
    
    private void AddDataServerName(string dataServerName)
    {
        // The data server name also becomes the request's HostServerName.
        WithHostServerName(dataServerName);
        
        var datResultElement = new XElement(_envelopeTotNamespace + "DataServerName", dataServerName);
        var datResultOuterElement = new XElement(_envelopeTotNamespace + "DataServerName", dataServerName);
        
        _root.Add(datResultElement);
        _outerXml.Add(datResultOuterElement);
    }
    
    private void AddContext(string context)
    {
        var contextElement = new XElement(_envelopeTotNamespace + "Contexto", context);
        var contextOuterElement = new XElement(_envelopeTotNamespace + "Contexto", context);
        
        _root.Add(contextElement);
        _outerXml.Add(contextOuterElement);
    }
    
    private void AddFilter(string filter)
    {
        var filterElement = new XElement(_envelopeTotNamespace + "Filtro", filter);
        var filterOuterElement = new XElement(_envelopeTotNamespace + "Filtro", filter);
        
        _root.Add(filterElement);
        _outerXml.Add(filterOuterElement);
    }
    
    private void AddPrimaryKey(string primaryKey)
    {
        var primaryKeyElement = new XElement(_envelopeTotNamespace + "PrimaryKey", primaryKey);
        var primaryKeyOuterElement = new XElement(_envelopeTotNamespace + "PrimaryKey", primaryKey);
        
        _root.Add(primaryKeyElement);
        _outerXml.Add(primaryKeyOuterElement);
    }
    
    private void AddXml(XElement recordData)
    {
        // The real tree wraps the serialized record in a CDATA section, so its markup is sent as
        // text inside the envelope.
        var recordDataElement = new XElement(_envelopeTotNamespace + "XML");
        var recordDataCData = new XCData(recordData.ToString());
        recordDataElement.Add(recordDataCData);
        
        _root.Add(recordDataElement);
        
        // The placeholder tree holds the CDATA markup as plain text, which XElement escapes on
        // output. BuildWithPlaceholders turns that text back into a literal CDATA section around
        // {InnerXml}, and _innerXml keeps the record text that belongs with the token.
        var recordDataElementOuter = new XElement(_envelopeTotNamespace + "XML", "<![CDATA[{InnerXml}]]>");
        
        _outerXml.Add(recordDataElementOuter);
        
        _innerXml = recordData.ToString();
    }

    private void WithRMHostUrl(string rmHostUrl)
    {
        var rmHostFormatedUrl = FormatRmHostUrl(rmHostUrl);
        
        WithSoapEndpoint(rmHostFormatedUrl);
        WithWsdlUrl(rmHostFormatedUrl);
    }

    private Uri FormatRmHostUrl(string rmHostUrl)
    {
            // Trims any trailing slashes and adds exactly one, so relative resolution appends
            // paths instead of replacing the last segment. For a base ending in /rm,
            // SOAP_ENDPOINT_PATH resolves to /rm/wsDataServer/IwsDataServer; without the slash it
            // would resolve to /wsDataServer/IwsDataServer. A relative or malformed URL throws
            // UriFormatException.
            return new Uri(rmHostUrl.TrimEnd('/') + '/');
    }
    
    private void WithAction(string operation)
    {
        var action = string.Format(ACTION_TEMPLATE, operation);

        // Calls the base setter explicitly, because this private method has the same signature and
        // hides it.
        base.WithAction(action);
    }

    private void WithSoapEndpoint(Uri baseUri)
    {
        var endpoint = new Uri(baseUri, SOAP_ENDPOINT_PATH).AbsoluteUri;
        
        // The string overload resolves to the base setter, which stores the absolute endpoint.
        WithSoapEndpoint(endpoint);
    }

    private void WithWsdlUrl(Uri baseUri)
    {
        var url = new Uri(baseUri, WSDL_URL_PATH).AbsoluteUri;
        
        WithWsdlUrl(url);
    }
}
