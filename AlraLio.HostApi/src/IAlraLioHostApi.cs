/*
 * Groups the agent, mail and playback API surfaces, and takes an AgentInstanceContext through
 * SetAgentContext.
 */
using System.Security.Authentication;
using AlraLio.HostApi.Agents;
using AlraLio.HostApi.Mails;
using AlraLio.HostApi.Playback;
using AlraLio.HostApi;

namespace AlraLio.HostApi
{
    public interface IAlraLioHostApi
    {
        IAgentsApi Agents { get; }

        IMailsApi Mails { get; }

        IPlaybackApi Playback { get; }

        void SetAgentContext(AgentInstanceContext context);
    }
}
