/*
 * Extends the AgentInstance entity loader with an async lookup of one agent from a server name
 * string.
 */
using System.Threading.Tasks;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Agents.DataLoader
{
    internal interface IAgentInstanceLoader : IEntityLoader<AgentInstance>
    {
        Task<AgentInstance> LoadAgentByServerNameOrIPAddressAsync(string serverName);
    }
}
