/*
 * Loads the playback logs of execution requests in batches for GraphQL resolvers. It builds on
 * EntityLoader and uses the repository and data loader context held by that base class. A batch
 * loader is registered in the context under a key from GetKey. When the batch runs, it makes one
 * repository call for every queued request and maps each request to its own logs.
 */
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Utilities;
using System;
using System.Collections.Generic;
using Mvc = Microsoft.AspNetCore.Mvc;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Repositories;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Host.Services;
using AlraLio.Host.Services.Identity;
using AlraLio.Host.Services.Playback.DataLoader;
using AlraLio.Host.Services.Playback;
using AlraLio.Host.Services.Schedules;
using AlraLio.Host.Services.Servers;
using AlraLio.Host.Services.Dashboards;
using AlraLio.Host.Services.Reports;
using AlraLio.Host.Services.Environments;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    public class ExecutionRequestLoader : EntityLoader<ExecutionRequest>, IExecutionRequestLoader
    {
        public ExecutionRequestLoader(
            IRepository<ExecutionRequest> repository,
            IDataLoaderContextAccessor dataLoaderContextAccessor
            )
            : base(repository, dataLoaderContextAccessor)
        {

        }

        /// <summary>
        /// Returns a pending result, and the logs are fetched only when the batch dispatches. Calls
        /// made in the same execution step therefore share a single repository call.
        /// </summary>
        public Task<IEnumerable<PlaybackLog>> LoadPlaybackLogsFromExecutionRequestAsync(ExecutionRequest executionRequest)
        {
            var loader =
                _dataLoader.Context.GetOrAddBatchLoader(
                    GetKey("LoadPlaybackLogsFromExecutionRequestAsync"),

                    async (IEnumerable<ExecutionRequest> instances) =>
                    {
                        await _repository.LoadPlaybackLogsAsync(instances.ToArray());
                        // PlaybackLogs is read after the load, so this depends on the repository
                        // call having filled that property. A repeated instance just overwrites
                        // its own entry.
                        IDictionary<ExecutionRequest, IEnumerable<PlaybackLog>> result = new Dictionary<ExecutionRequest, IEnumerable<PlaybackLog>>();

                        foreach (var entity in instances)
                        {
                            result[entity] = entity.PlaybackLogs;
                        }

                        return result;
                    });

            return loader.LoadAsync(executionRequest).GetResultAsync();
        }
    }

}
