/*
 * Record read on an Rm host: the data server name, the primary keys as one string, a context
 * string, and a login.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentReadRecordInput
    {
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
        public string PrimaryKeys { get; set; }
        public string Context { get; set; }
    }
}
