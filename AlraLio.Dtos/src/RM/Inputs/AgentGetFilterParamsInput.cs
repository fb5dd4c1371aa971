/*
 * Filter-parameter query for one data server on an Rm host, with a username and password.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentGetFilterParamsInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
    }
}
