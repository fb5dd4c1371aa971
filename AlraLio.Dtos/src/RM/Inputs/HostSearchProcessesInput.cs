/*
 * Server name, Rm host URL and login for a process search.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class HostSearchProcessesInput
    {
        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
