/*
 * Pairs an agent instance id with its token and an online flag.
 */
namespace AlraLio.HostApi.Agents
{
    public class AgentInstanceDto
    {
        public long Id { get; set; }


        public string AgentToHostToken { get; set; }
         
        
        public bool IsOnline { get; set; }       
    }
}
