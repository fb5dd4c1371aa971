/*
 * One SOAP call's result: the HTTP status code and the returned document text.
 */
namespace AlraLio.Dtos.AgentProxy.Outputs
{
    public class SoapProxyResponseDto
    {
        public int StatusCode { get; set; }
        public string Document { get; set; }
    }
}
