using AlraLio.Engine.Rm.RMHost.Processes.Outputs;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    /// <summary>
    /// Represents a parser for GetJobParams XML responses.
    /// </summary>
    public interface IRMProcessGetJobParamsXmlParser
    {
        /// <summary>
        /// Parses the XML string and returns a <see cref="RMProcessGetJobParamsResult"/> with the parameters of the job.
        /// </summary>
        /// <param name="jobParamsXml">The XML string containing the job parameters.</param>        
        RMProcessGetJobParamsResult Parse(string jobParamsXml);
    }
}
