/*
 * Rm host URL and login, plus the job id and the job execution id to process.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentProcessRequestInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public long JobExecutionId { get; set; }
        public long JobId { get; set; }
    }
}
