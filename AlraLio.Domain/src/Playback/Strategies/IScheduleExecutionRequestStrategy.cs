/*
 * Defines how schedule activities become execution requests on the online execution environments
 * for one user ID, with each implementation reporting the execution mode it serves.
 */
using System.Collections.Generic;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Playback.Strategies
{
    public interface IScheduleExecutionRequestStrategy
    {
        ScheduleExecutionMode ExecutionMode { get; }

        IEnumerable<ExecutionRequest> CreateExecutionRequests(
            IEnumerable<ScheduleActivity> scheduleActivities,
            IEnumerable<ScheduleExecutionEnvironment> onlineExecutionEnvironments,
            long userId);
    }
}
