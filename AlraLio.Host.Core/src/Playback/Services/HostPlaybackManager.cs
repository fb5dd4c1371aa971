/*
 * Sends playback queue changes for an ExecutionRequest to the agent it names, as GraphQL mutations
 * over that agent's online connection. Both public methods first look the agent up with FindAgent,
 * then get a connection from the status resolver and send one mutation. Any GraphQL error in the
 * response is treated as failure and raised as a general Exception. Dequeue silently tolerates a
 * timed-out or unavailable agent, while Enqueue lets those exceptions reach the caller.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;

namespace AlraLio.Host.Core.Playback.Services
{
    public class HostPlaybackManager : IPlaybackManager
    {
        private readonly IRepository<AgentInstance> _agents;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public HostPlaybackManager(IRepository<AgentInstance> agents, IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            // Null dependencies fail at construction instead of at the first queue call.
            _agents = agents ?? throw new ArgumentNullException(nameof(agents));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        private AgentInstance FindAgent(string serverName)
        {
            // Scans every stored agent in memory and returns the first whose ServerName matches
            // ignoring case or whose IpAddress matches exactly, so a request may name either one;
            // for example "HOST1" finds an agent named "host1", but an IP must match character for
            // character, and null is returned when nothing matches.
            return _agents.Store.AsEnumerable().FirstOrDefault(x =>
                    x.ServerName.Equals(serverName, StringComparison.InvariantCultureIgnoreCase) ||
                    x.IpAddress.Equals(serverName));
        }

        public void Dequeue(ExecutionRequest req)
        {
            // A timeout or an unavailable agent ends the removal without error, so dequeuing from
            // an offline agent does nothing for the caller; any other exception still propagates.
            try
            {
                var agent = FindAgent(req.ServerName);

                // The execution id is sent in its string form to the queue delete mutation.
                var response = _agentConnectionStatusResolver.GetGraphQlOnlineConnection(agent)
                                          .Request(new GraphQLRequestInput()
                                          {
                                              Query =
                                              "mutation ($id: ID!) { playback { queue { delete(id: $id) } } }",

                                              Variables = new { id = req.Id.ToString() }
                                          });
                if (response.HasErrors())
                {
                    // This Exception is not one of the caught types, so GraphQL errors still reach
                    // the caller.
                    throw new Exception("Erro ao remover execução da fila do agente");
                }
            }
            catch (HttpRequestTimeoutException)
            {
            }
            catch (AgentUnavaliableException)
            {
            }
        }

        public void Enqueue(ExecutionRequest req)
        {
            // Unlike Dequeue, nothing is caught here, so a timeout or unavailable agent surfaces
            // to the caller.
            var agent = FindAgent(req.ServerName);

            // Environment and Parameters entries are flattened into lists of { key, value }
            // objects for EnqueueExecutionInput; for example an entry PATH=/bin becomes { key:
            // "PATH", value: "/bin" }.
            var response = _agentConnectionStatusResolver.GetGraphQlOnlineConnection(agent)
                                      .Request(new GraphQLRequestInput()
                                      {
                                          Query =
                                          "mutation ($data: EnqueueExecutionInput!) { playback { queue { push(data: $data) } }}",

                                          Variables = new
                                          {
                                              data = new
                                              {
                                                  id = req.Id.ToString(),
                                                  activitySerial = req.ActivitySerial,
                                                  environment = req.Environment.Select(x=> new { key = x.Key, value = x.Value }),
                                                  parameters = req.Parameters.Select(x=> new { key = x.Key, value = x.Value })
                                              }
                                          }
                                      });

            // Any GraphQL error fails the enqueue with a general Exception.
            if (response.HasErrors())
            {
                throw new Exception("Erro ao enfileirar a requisição no agente");
            }
        }
    }
}
