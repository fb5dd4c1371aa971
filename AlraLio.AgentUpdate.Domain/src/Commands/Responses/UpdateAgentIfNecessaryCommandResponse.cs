/*
 * Empty result of the update command; it carries no outcome.
 */
namespace AlraLio.AgentUpdate.Domain.Commands.Responses
{
    public class UpdateAgentIfNecessaryCommandResponse
    {
    }
}
