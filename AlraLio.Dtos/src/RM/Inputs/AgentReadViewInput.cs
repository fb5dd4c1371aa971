/*
 * View read on an Rm host data server, with a context string, a filter string, and a login.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentReadViewInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
        public string Context { get; set; }
        public string Filter { get; set; }
    }
}
