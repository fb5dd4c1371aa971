/*
 * Host URL, credentials, and the job and execution ids that identify one job's parameter request.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Inputs;

public class GetProcessParamsProcXmlInput
{
    public string RmHostUrl { get; set; }
    
    public string Username { get; set; }
    
    public string Password { get; set; }
    
    public long JobExecutionId { get; set; }
    
    public long JobId { get; set; }
}
