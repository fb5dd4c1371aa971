/*
 * Assembles SOAP requests for the RM process web service using the same two-tree scheme as the
 * data server builder: a real operation element for Build and a placeholder copy for
 * BuildWithPlaceholders. ExecuteWithXmlParams needs the injected job params parser to pull the
 * process server name and parameter XML out of the caller's job XML. GetJobParams only writes the
 * two numeric ids. Each public method sets the URLs, then the action and fresh elements, then the
 * children, and returns this for chaining into Build.
 */
using System.Xml.Linq;
using AlraLio.Engine.Rm.RMHost.Enums;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Services;

namespace AlraLio.Engine.Rm.RMHost.Builders;

public class RMProcessRequestBuilder : RMRequestBuilder, IRMProcessRequestBuilder
{
    public const string WSDL_URL_PATH = "wsProcess/MEX?wsdl";
    public const string SOAP_ENDPOINT_PATH = "wsProcess/IwsProcess";
    public const string ACTION_TEMPLATE = "http://www.valrelin.com/IwsProcess/{0}";
    
    private readonly IRMProcessGetJobParamsXmlParser _jobParamsParser;

    public RMProcessRequestBuilder(IRMProcessGetJobParamsXmlParser jobParamsParser)
    {
        _jobParamsParser = jobParamsParser ?? throw new ArgumentNullException(nameof(jobParamsParser));
    }
    
    public IRMProcessRequestBuilder ExecuteWithXmlParams(RMHostExecuteProcessRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);

        // The server name and parameters come from the parsed job XML, not from the input. Parsing
        // runs before the action and elements are replaced.
        var jobParamsResult = _jobParamsParser.Parse(input.JobParamsProcXml);
        
        CreateOperationElements(RMOperations.ExecuteWithXmlParams);
        
        AddProcessServerName(jobParamsResult.ProcessServerName);
        AddXmlParams(jobParamsResult.ProcessParamsProc);

        return this;
    }

    public IRMProcessRequestBuilder GetJobParams(RMHostGetJobParamsRequestInput input)
    {
        WithRMHostUrl(input.RMHostUrl);
        CreateOperationElements(RMOperations.GetJobParams);
        
        // Elements are appended as jobId and then execId, and each long value is written as its
        // decimal text.
        AddJobId(input.JobId);
        AddJobExecutionId(input.JobExecutionId);

        return this;
    }

    private void CreateOperationElements(RMOperations operation)
    {
        WithAction(operation.ToString());
        
        _root = new XElement(_envelopeTotNamespace + operation.ToString());
        _outerXml = new XElement(_envelopeTotNamespace + operation.ToString());
    }
    
    private void AddProcessServerName(string processServerName)
    {
        // The parsed process server name becomes the request's HostServerName.
        WithHostServerName(processServerName);
        
        var processServerNameElement = new XElement(_envelopeTotNamespace + "ProcessServerName", processServerName);
        var processServerNameOuterElement = new XElement(_envelopeTotNamespace + "ProcessServerName", processServerName);
        
        _root.Add(processServerNameElement);
        _outerXml.Add(processServerNameOuterElement);
    }
    
    private void AddXmlParams(XElement processParamsProc)
    {
        var processParamsProcElement = new XElement(_envelopeTotNamespace + "strXmlParams");
        // As with the data server XML element, the real tree carries the parameters as CDATA. The
        // placeholder tree carries a literal token that is unescaped later, and _innerXml keeps
        // the parameter text.
        var processParamsProcCData = new XCData(processParamsProc.ToString());
        processParamsProcElement.Add(processParamsProcCData);
        
        _root.Add(processParamsProcElement);
        
        var processParamsProcElementOuter = new XElement(_envelopeTotNamespace + "strXmlParams", "<![CDATA[{InnerXml}]]>");
        
        _outerXml.Add(processParamsProcElementOuter);
        
        _innerXml = processParamsProc.ToString();
    }
    
    private void AddJobId(long jobId)
    {
        var jobIdElement = new XElement(_envelopeTotNamespace + "jobId", jobId);
        var jobIdOuterElement = new XElement(_envelopeTotNamespace + "jobId", jobId);
        
        _root.Add(jobIdElement);
        _outerXml.Add(jobIdOuterElement);
    }
    
    private void AddJobExecutionId(long execId)
    {
        var exeIdElement = new XElement(_envelopeTotNamespace + "execId", execId);
        var exeIdOuterElement = new XElement(_envelopeTotNamespace + "execId", execId);
        
        _root.Add(exeIdElement);
        _outerXml.Add(exeIdOuterElement);
    }
    
    private void WithRMHostUrl(string rmHostUrl)
    {
        var rmHostFormatedUrl = FormatRmHostUrl(rmHostUrl);
        
        WithSoapEndpoint(rmHostFormatedUrl);
        WithWsdlUrl(rmHostFormatedUrl);
    }
    
    private Uri FormatRmHostUrl(string rmHostUrl)
    {
        // Guarantees one trailing slash, so the wsProcess paths are appended to the host path
        // rather than replacing its last segment.
        return new Uri(rmHostUrl.TrimEnd('/') + '/');
    }
    
    private void WithAction(string operation)
    {
        var action = string.Format(ACTION_TEMPLATE, operation);

        // Calls the base setter explicitly, because this private method with the same signature
        // hides it.
        base.WithAction(action);
    }

    private void WithSoapEndpoint(Uri baseUri)
    {
        var endpoint = new Uri(baseUri, SOAP_ENDPOINT_PATH).AbsoluteUri;
        
        WithSoapEndpoint(endpoint);
    }

    private void WithWsdlUrl(Uri baseUri)
    {
        var url = new Uri(baseUri, WSDL_URL_PATH).AbsoluteUri;
        
        WithWsdlUrl(url);
    }
}
