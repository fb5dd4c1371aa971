/*
 * Builds queued execution requests that run every schedule activity, in SortKey order, on one
 * online execution environment. The environment chosen is the first one enumerated. Each request
 * copies that environment's server name and variables, the activity serial from the meta reader,
 * the calling user's Id and an empty parameter map. No activities gives an empty list, without
 * reading the environments at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Factories;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Playback.Strategies
{
    public class SequentialAtOneEnvironmentExecutionRequestStrategy : IScheduleExecutionRequestStrategy
    {
        private readonly IActivityMetaReader _activityMetaReader;
        private readonly IFactory<ExecutionRequest, ExecutionRequestBuilder> _requestFactory;

        public SequentialAtOneEnvironmentExecutionRequestStrategy(
            IActivityMetaReader activityMetaReader,
            IFactory<ExecutionRequest, ExecutionRequestBuilder> requestFactory)
        {
            _activityMetaReader = activityMetaReader ?? throw new ArgumentNullException(nameof(activityMetaReader));
            _requestFactory = requestFactory ?? throw new ArgumentNullException(nameof(requestFactory));
        }

        /// <summary>
        /// Identifies this strategy by the SequentialAtOneEnvironment mode.
        /// </summary>
        public ScheduleExecutionMode ExecutionMode => ScheduleExecutionMode.SequentialAtOneEnvironment;

        public IEnumerable<ExecutionRequest> CreateExecutionRequests(
            IEnumerable<ScheduleActivity> scheduleActivities,
            IEnumerable<ScheduleExecutionEnvironment> onlineExecutionEnvironments,
            long userId)
        {
            var requests = new List<ExecutionRequest>();
            // Returns before any environment is chosen, so an empty environment list only throws
            // when there are activities to place.
            if (!scheduleActivities.Any())
            {
                return requests;
            }
            // One environment for all requests. For example, with environments A and B and
            // activities whose SortKeys are 2, 1, 3, the result is three requests on A, in the
            // order 1, 2, 3.
            var executionEnvironment = GetMostAvailableExecutionEnvironment(onlineExecutionEnvironments);
            foreach (var scheduleActivity in scheduleActivities.OrderBy(x => x.SortKey))
            {
                var activityMeta = GetActivityMeta(scheduleActivity);
                var request = _requestFactory.New((req) =>
                {
                    req.SetActivitySerial(activityMeta.Serial);
                    req.SetStatus(ExecutionRequestStatus.Enqueued);
                    // ToDictionary gives each request its own copy of the chosen environment's
                    // variables.
                    req.SetEnvironment(executionEnvironment.Environment.ToDictionary(x => x.Key, x => x.Value));
                    req.SetUserId(userId);
                    req.SetServerName(executionEnvironment.ServerName);
                    req.SetParameters(new Dictionary<string, string>());
                });

                requests.Add(request);
            }
            return requests;
        }

        /// <summary>
        /// Returns the first environment in enumeration order, with no ranking applied. First
        /// throws InvalidOperationException when the sequence is empty.
        /// </summary>
        private static ScheduleExecutionEnvironment GetMostAvailableExecutionEnvironment(IEnumerable<ScheduleExecutionEnvironment> onlineAgentsServerNames)
        {
            return onlineAgentsServerNames.First();
        }

        private ActivityMeta GetActivityMeta(ScheduleActivity scheduleActivity)
        {
            return _activityMetaReader.GetMeta(scheduleActivity.Activity);
        }
    }
}
