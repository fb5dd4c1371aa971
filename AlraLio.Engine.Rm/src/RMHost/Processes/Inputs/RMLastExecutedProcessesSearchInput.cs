/*
 * Host URL, basic-auth credentials, and the page size sent as query.pageSize when searching
 * today's executions.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Inputs;

public class RMLastExecutedProcessesSearchInput
{
    public string RmHostUrl { get; set; }
    
    public string Username { get; set; }
    
    public string Password { get; set; }
    
    public int PageSize { get; set; }
}
