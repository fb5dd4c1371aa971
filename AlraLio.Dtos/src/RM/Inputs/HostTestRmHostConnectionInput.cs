/*
 * Same fields as AgentTestRmHostConnectionInput, with a ServerName added.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class HostTestRmHostConnectionInput
    {
        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
