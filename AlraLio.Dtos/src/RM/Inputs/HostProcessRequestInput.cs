namespace AlraLio.Dtos.RM.Inputs
{
    /// <summary>
    /// Host-side process request for a job execution through the named server.
    /// </summary>
    public class HostProcessRequestInput
    {
        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public long JobExecutionId { get; set; }
        public long JobId { get; set; }
    }
}
