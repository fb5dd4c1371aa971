/*
 * One job execution entry deserialized from the job execution API's JSON; StartedDate stays
 * unparsed text.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Dtos;

public class RmJobExecutionDto
{
    public long ExecutionId { get; set; }
    
    public long JobScheduleId { get; set; }

    public string Status { get; set; }
    
    public string StartedDate { get; set; }
    
    public string ProcessName { get; set; }
}
