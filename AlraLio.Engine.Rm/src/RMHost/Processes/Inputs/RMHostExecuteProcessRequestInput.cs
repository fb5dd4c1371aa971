/*
 * Carries the job XML that RMProcessRequestBuilder parses for the server name and parameters.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Inputs;

public class RMHostExecuteProcessRequestInput : RmProcessRequestInput
{
    public string JobParamsProcXml { get; set; }
}
