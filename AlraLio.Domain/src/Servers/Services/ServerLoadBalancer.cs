/*
 * Orders candidate servers from least to most loaded by one of two measures: the number of pending
 * execution requests, or the summed expected run time of the activities behind them. ResolveAsync
 * picks the measure. ResolveHandler runs it server by server and collects each result keyed by
 * server id. It then drops servers whose check raised AgentUnavaliableException and sorts the rest
 * in ascending order. Expected times come from the playback log of each activity and are cached
 * per activity for an hour.
 */
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Helpers;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Services
{
    public partial class ServerLoadBalancer : IServerLoadBalancer
    {
        private readonly IRepository<ExecutionRequest> _requests;
        private readonly IRepository<PlaybackLog> _logs;
        private readonly IMemoryCache _cache;

        public ServerLoadBalancer(
            IRepository<ExecutionRequest> requests,
            IRepository<PlaybackLog> logs,
            IMemoryCache cache)
        {
            _requests = requests ?? throw new ArgumentNullException(nameof(requests));
            _logs = logs ?? throw new ArgumentNullException(nameof(logs));
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public Task<IEnumerable<Server>> ResolveAsync(IEnumerable<Server> servers, ResolveStrategy strategy = ResolveStrategy.QueueExpetedTime)
        {
            switch (strategy)
            {
                case ResolveStrategy.QueueExpetedTime:
                    return ResolveQueueExpectedQueueTime(servers);

                case ResolveStrategy.QueueLength:
                    return ResolveQueueLength(servers);

                default:
                    // Any other strategy value throws NotImplementedException.
                    throw new NotImplementedException();
            }
        }

        private async Task<IEnumerable<Server>> ResolveQueueExpectedQueueTime(IEnumerable<Server> servers)
        {
            return await ResolveHandler<TimeSpan>(servers, async (context) =>
            {
                // The zero entry is added before any await, so a server whose lookup throws
                // AgentUnavaliableException still has a value, and ResolveHandler excludes it
                // through the unavailable list. A duplicate server id makes Add throw
                // ArgumentException, which is not caught.
                context.queueLengthResults.Add(context.server.Id, TimeSpan.Zero);

                var activityIds = (await GetPendingRequests(context.server.Name))
                    .Select(x => x.GetActivity().Id).ToArray();

                foreach (var activityId in activityIds)
                {
                    var key = $"{typeof(Server).FullName}.$[ActivityId={activityId}].TimeElapsed";
                    if (!_cache.TryGetValue(key, out TimeSpan timeElapsed))
                    {
                        var activityLog =
                            await _logs.FirstOrDefaultAsync(x => x.ActivityId == activityId);

                        // Without a log, a random duration from 60 to 599 seconds is used, because
                        // Random.Next excludes its upper bound, and it is cached like a real one.
                        timeElapsed = activityLog?.TimeElapsed ??
                            TimeSpan.FromSeconds(new Random().Next(60, 600));

                        _cache.Set(key, timeElapsed, TimeSpan.FromHours(1));
                    }

                    // Durations add up per server: two pending activities at 120 and 300 seconds
                    // give seven minutes.
                    context.queueLengthResults[context.server.Id] =
                        context.queueLengthResults[context.server.Id].Add(timeElapsed);
                }
            });
        }

        private async Task<IEnumerable<Server>> ResolveQueueLength(IEnumerable<Server> servers)
        {
            return await ResolveHandler<int>(servers, async (context) =>
            {
                var pendingRequests = await GetPendingRequests(context.server.Name);
                context.queueLengthResults.Add(context.server.Id, pendingRequests.Count());
            });
        }

        private static async Task<IEnumerable<Server>> ResolveHandler<T>(IEnumerable<Server> servers, Func<(Server server, List<long> unavaliableAgents, Dictionary<long, T> queueLengthResults), Task> alg)
        {
            List<long> unavaliable = new();
            Dictionary<long, T> agentQueueLength = new();

            foreach (var server in servers)
            {
                // Calls run one after another; any exception other than AgentUnavaliableException
                // stops the whole resolution.
                try
                {
                    await alg((server, unavaliable, agentQueueLength));
                }
                catch (AgentUnavaliableException)
                {
                    unavaliable.Add(server.Id);
                }
            }

            var candidates = new List<(T, Server)>();
            // Each remaining id is mapped back to its Server with First.
            agentQueueLength.Where(x => !unavaliable.Contains(x.Key))
                .ToList()
                .ForEach(x => candidates.Add(new(x.Value, servers.First(e => e.Id == x.Key))));

            if (!candidates.Any())
            {
                throw new NoAvaliableServerException();
            }

            // Ascending order puts the least loaded server first: counts of 3 for A and 1 for B
            // return B, then A.
            return candidates.OrderBy(x => x.Item1)
                .Select(x => x.Item2).ToList();
        }
    }
}
