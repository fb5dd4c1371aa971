/*
 * Page of job executions, of which RMRecentExecutedProcessesSearcher returns only Items.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Dtos;

public class RmJobExecutionResponseDto
{
    public bool HasNext { get; set; }
    
    public IEnumerable<RmJobExecutionDto> Items { get; set; }
}
