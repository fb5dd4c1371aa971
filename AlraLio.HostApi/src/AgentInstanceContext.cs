/*
 * Carries one agent-to-host token string. The token constructor throws ArgumentNullException on
 * null, while the parameterless one leaves the token null.
 */
using System;

namespace AlraLio.HostApi
{
    public class AgentInstanceContext
    {
        
        public string AgentToHostToken { get; set; }

        public AgentInstanceContext()
        { }
        
        public AgentInstanceContext(string agentToHostToken)
        {
            AgentToHostToken = agentToHostToken ?? throw new ArgumentNullException(nameof(agentToHostToken));

        }


    }
}
