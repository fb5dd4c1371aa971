/*
 * Same fields as AgentGetFilterParamsInput plus a ServerName naming the server to use.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class HostGetFilterParamsInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
        public string ServerName { get; set; }
    }
}
