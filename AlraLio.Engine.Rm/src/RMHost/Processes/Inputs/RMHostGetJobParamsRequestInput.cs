/*
 * Job and execution ids, which RMProcessRequestBuilder writes as jobId and execId.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Inputs;

public class RMHostGetJobParamsRequestInput : RmProcessRequestInput
{
    public long JobId { get; set; }
    
    public long JobExecutionId { get; set; }
}
