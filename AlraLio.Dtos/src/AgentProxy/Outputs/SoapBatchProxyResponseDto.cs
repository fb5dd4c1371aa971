/*
 * Wraps the results of several SOAP calls returned together in one response.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.AgentProxy.Outputs
{
    public class SoapBatchProxyResponseDto
    {
        public IEnumerable<SoapProxyResponseDto> Results { get; set; }
    }
}
