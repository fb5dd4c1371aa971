/*
 * Builds queued execution requests that run every schedule activity once on each online execution
 * environment. Activities are taken in SortKey order inside each environment, and each request
 * copies that environment's server name and variables. Each request also gets the activity serial
 * from the meta reader, the calling user's Id and an empty parameter map. The ExecutionMode
 * property reports which schedule mode this strategy serves.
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
    public class SequentialAtEveryEnvironmentExecutionRequestStrategy : IScheduleExecutionRequestStrategy
    {
        private readonly IActivityMetaReader _activityMetaReader;
        private readonly IFactory<ExecutionRequest, ExecutionRequestBuilder> _requestFactory;

        public SequentialAtEveryEnvironmentExecutionRequestStrategy(
            IActivityMetaReader activityMetaReader,
            IFactory<ExecutionRequest, ExecutionRequestBuilder> requestFactory)
        {
            _activityMetaReader = activityMetaReader ?? throw new ArgumentNullException(nameof(activityMetaReader));
            _requestFactory = requestFactory ?? throw new ArgumentNullException(nameof(requestFactory));
        }

        /// <summary>
        /// Identifies this strategy by the SequentialAtEveryEnvironment mode.
        /// </summary>
        public ScheduleExecutionMode ExecutionMode => ScheduleExecutionMode.SequentialAtEveryEnvironment;

        public IEnumerable<ExecutionRequest> CreateExecutionRequests(
            IEnumerable<ScheduleActivity> scheduleActivities,
            IEnumerable<ScheduleExecutionEnvironment> onlineExecutionEnvironments,
            long userId)
        {
            // Produces environments × activities requests, grouped by environment. With
            // environments A and B and activities sorted as 1, 2, 3, the order is A1, A2, A3, B1,
            // B2, B3. No online environments, or no activities, gives an empty list.
            var requests = new List<ExecutionRequest>();
            foreach (var executionEnvironment in onlineExecutionEnvironments)
            {
                // The activities are sorted again for each environment, so every environment gets
                // the same SortKey order.
                foreach (var scheduleActivity in scheduleActivities.OrderBy(x => x.SortKey))
                {
                    // Reads the meta once per activity per environment; with two environments,
                    // each activity is read twice.
                    var activityMeta = GetActivityMeta(scheduleActivity);
                    var request = _requestFactory.New((req) =>
                    {
                        req.SetActivitySerial(activityMeta.Serial);
                        req.SetStatus(ExecutionRequestStatus.Enqueued);
                        // ToDictionary builds a new dictionary for every request, so no two
                        // requests share one environment map instance.
                        req.SetEnvironment(executionEnvironment.Environment.ToDictionary(x => x.Key, x => x.Value));
                        req.SetUserId(userId);
                        req.SetServerName(executionEnvironment.ServerName);
                        // Every request starts with an empty parameter map rather than null.
                        req.SetParameters(new Dictionary<string, string>());
                    });

                    requests.Add(request);
                }
            }
            return requests;
        }

        private ActivityMeta GetActivityMeta(ScheduleActivity scheduleActivity)
        {
            return _activityMetaReader.GetMeta(scheduleActivity.Activity);
        }
    }
}
