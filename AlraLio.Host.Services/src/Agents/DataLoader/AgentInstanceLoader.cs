/*
 * Loads agent instances through a GraphQL batch loader, so keys requested together are fetched in
 * one repository query and then matched back to each key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Agents.DataLoader
{
    class AgentInstanceLoader : EntityLoader<AgentInstance>, IAgentInstanceLoader
    {
        public AgentInstanceLoader(IRepository<AgentInstance> repository, IDataLoaderContextAccessor dataLoader) : base(repository, dataLoader)
        {
        }

        public Task<AgentInstance> LoadAgentByServerNameOrIPAddressAsync(string serverName)
        {
            // The key is built from the method name, which lets every call in the same DataLoader
            // context reuse one batch loader.
            var loader = _dataLoader.Context.GetOrAddBatchLoader<string, AgentInstance>(
                loaderKey: GetKey(nameof(LoadAgentByServerNameOrIPAddressAsync)),
                fetchFunc: async serverNames =>
                {
                    var servers = serverNames.Select(x => x.ToLower()).ToArray();
                    var agents = await _repository.FindAsync(x => servers.Contains(x.ServerName.ToLower()) || serverNames.Contains(x.IpAddress));

                    var dict = new Dictionary<string, AgentInstance>();
                    // For example, the keys "Srv01" and an IP string are fetched in one query.
                    // "Srv01" maps to the agent named "srv01" in any letter case, the IP string
                    // maps to the agent with exactly that address, and a key with no match maps to
                    // null.
                    foreach (var server in serverNames)
                        dict[server] = agents.FirstOrDefault(x => x.ServerName.Equals(server, StringComparison.InvariantCultureIgnoreCase) || x.IpAddress.Equals(server));
                    return dict;
                });

            return loader.LoadAsync(serverName).GetResultAsync();
        }
    }
}
