namespace AlraLio.Dtos.RM.Inputs
{
    /// <summary>
    /// Connection details and page size for searching the recently executed processes.
    /// </summary>
    public class AgentSearchProcessesInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int PageSize { get; set; }
    }
}
