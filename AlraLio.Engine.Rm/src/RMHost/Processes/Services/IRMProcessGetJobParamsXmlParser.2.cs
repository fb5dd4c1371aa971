/*
 * Turns a job-parameters XML string into a typed result.
 */
using AlraLio.Engine.Rm.RMHost.Processes.Outputs;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    public interface IRMProcessGetJobParamsXmlParser
    {
        RMProcessGetJobParamsResult Parse(string jobParamsXml);
    }
}
