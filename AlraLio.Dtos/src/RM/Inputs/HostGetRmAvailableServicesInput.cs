namespace AlraLio.Dtos.RM.Inputs
{
    /// <summary>
    /// Host-side request for the RM host's available services through the named server.
    /// </summary>
    public class HostGetRmAvailableServicesInput
    {
        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
