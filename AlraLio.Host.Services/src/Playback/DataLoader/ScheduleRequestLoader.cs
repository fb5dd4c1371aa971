/*
 * Batches loading of the execution requests that belong to schedule requests during GraphQL
 * execution. LoadExecutionRequestsFromScheduleRequestAsync queues one schedule request under a key
 * built from GetKey and its own name. The data loader then calls GetExecutionRequestsAsync once
 * with every queued request, and that method must return a dictionary keyed by those same
 * instances.
 */
using GraphQL;
using GraphQL.DataLoader;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    public class ScheduleRequestLoader : EntityLoader<ScheduleRequest>, IScheduleRequestLoader
    {
        public ScheduleRequestLoader(IRepository<ScheduleRequest> repository, 
            IDataLoaderContextAccessor dataLoaderContextAccessor)
            : base(repository, dataLoaderContextAccessor)
        {
        }

        public Task<IEnumerable<ExecutionRequest>> LoadExecutionRequestsFromScheduleRequestAsync(ScheduleRequest scheduleRequest)
        {
            return this._dataLoader
                .Context
                .GetOrAddBatchLoader<ScheduleRequest, IEnumerable<ExecutionRequest>>(GetKey(nameof(LoadExecutionRequestsFromScheduleRequestAsync)), this.GetExecutionRequestsAsync)
                .LoadAsync(scheduleRequest).GetResultAsync();
        }

        private async Task<IDictionary<ScheduleRequest, IEnumerable<ExecutionRequest>>> GetExecutionRequestsAsync(IEnumerable<ScheduleRequest> instances)
        {
            // One repository call fills ExecutionRequests for the whole batch, instead of one
            // query per schedule request.
            await this._repository.LoadExecutionRequestsAsync(instances.ToArray());

            Dictionary<ScheduleRequest, IEnumerable<ExecutionRequest>> result = new Dictionary<ScheduleRequest, IEnumerable<ExecutionRequest>>();

            foreach(var instance in instances)
            {
                // Each instance maps to its own navigation collection as it stands after the batch
                // load.
                result[instance] = instance.ExecutionRequests;
            }

            return result;
        }
    }
}
