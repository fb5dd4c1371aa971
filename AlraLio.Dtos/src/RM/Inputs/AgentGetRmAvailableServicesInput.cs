/*
 * Rm host URL and login used to list the host's available services.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentGetRmAvailableServicesInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
