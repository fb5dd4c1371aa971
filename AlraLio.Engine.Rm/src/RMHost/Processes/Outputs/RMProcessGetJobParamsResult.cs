/*
 * Parser output: the process server name, and the parameter XML that is later sent as CDATA.
 */
using System.Xml.Linq;

namespace AlraLio.Engine.Rm.RMHost.Processes.Outputs;

public class RMProcessGetJobParamsResult
{
    public string ProcessServerName { get; set; }
    
    public XElement ProcessParamsProc { get; set; }
}
