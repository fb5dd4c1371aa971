/*
 * Rm host URL with a username and password for a connection test.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentTestRmHostConnectionInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
