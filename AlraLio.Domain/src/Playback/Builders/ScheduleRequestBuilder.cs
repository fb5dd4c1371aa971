/*
 * Fluent builder for a ScheduleRequest that sets its ids and status and edits two lists: its
 * execution requests and the names of unavailable servers. Execution requests are loaded through
 * the builder's repository before any add or clear. The server list is only created when null and
 * is never loaded.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Playback.Validations;

namespace AlraLio.Domain.Playback.Builders
{
    public class ScheduleRequestBuilder : EntityBuilder<ScheduleRequest>
    {
        public ScheduleRequestBuilder(IEntityBuilderServices<ScheduleRequest> services) : base(services)
        {
            Validations.AddType<ScheduleRequestScheduleValidation>();
            Validations.AddType<ScheduleRequestUserValidation>();
        }

        public ScheduleRequestBuilder SetScheduleId(long scheduleId)
        {
            Instance.ScheduleId = scheduleId;

            return this;
        }

        public ScheduleRequestBuilder SetSchedulePlaybackLogId(long schedulePlaybackLogId)
        {
            Instance.SchedulePlaybackLogId = schedulePlaybackLogId;

            return this;
        }

        public ScheduleRequestBuilder SetUserId(long userId)
        {
            Instance.UserId = userId;

            return this;
        }

        public ScheduleRequestBuilder AddExecutionRequest(ExecutionRequest executionRequest)
        {
            EnsureExecutionRequestsIsLoaded();

            // There is no duplicate check, so adding the same request twice stores it twice.
            Instance.ExecutionRequests.Add(executionRequest);

            return this;
        }

        public ScheduleRequestBuilder AddUnavailableServer(String serverName)
        {
            EnsureUnavailableServersIsLoaded();

            // Server names are appended as given; null or repeated names are not filtered.
            Instance.UnavailableServers.Add(serverName);

            return this;
        }

        public ScheduleRequestBuilder SetStatus(ScheduleRequestStatusEnum status)
        {
            Instance.Status = status;

            return this;
        }

        public ScheduleRequestBuilder ClearExecutionRequests()
        {
            // Loading first puts stored requests in the collection, so clearing removes them as
            // well.
            EnsureExecutionRequestsIsLoaded();
            Instance.ExecutionRequests.Clear();

            return this;
        }

        public ScheduleRequestBuilder ClearUnavailableServers()
        {
            EnsureUnavailableServersIsLoaded();
            Instance.UnavailableServers.Clear();

            return this;
        }

        private void EnsureUnavailableServersIsLoaded()
        {
            if (Instance.UnavailableServers is null)
                Instance.UnavailableServers = new List<string>();
        }

        private void EnsureExecutionRequestsIsLoaded()
        {
            _services.Repository.LoadExecutionRequests(Instance);

            // Falls back to an empty list when the repository leaves the collection unset, so Add
            // and Clear always have a list to work on.
            if (Instance.ExecutionRequests is null)
                Instance.ExecutionRequests = new List<ExecutionRequest>();
        }
    }
}
