/*
 * Same fields as AgentReadViewInput plus a ServerName: Rm host URL, login, data server name,
 * filter and context.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class HostReadViewInput 
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
        public string ServerName { get; set; }
        public string Filter { get; set; }
        public string Context { get; set; }
    }
}
