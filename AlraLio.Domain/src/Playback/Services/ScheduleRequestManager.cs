/*
 * Turns schedule triggers into pending schedule requests, and later expands a schedule request
 * into execution requests on the servers whose agents are reachable. A trigger fires only if its
 * type allows it today, and the request is then created through the manager's builder callback.
 * Expansion loads the schedule with its activities and environments, splits the environments into
 * online and unavailable by agent status, and records both outcomes in one Edit: the unavailable
 * server names, then either Executing with the strategy's requests or Failed.
 * MarkScheduleRequestAsDone closes the request once execution is over.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Strategies;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Agents.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Playback.Services
{
    public class ScheduleRequestManager : IScheduleRequestManager
    {
        private readonly IRepository<Schedule> _scheduleRepository;
        private readonly IRepository<ScheduleTrigger> _triggerRepository;
        private readonly IRepository<AgentInstance> _agentInstanceRepository;
        private readonly IManager<ScheduleRequest, ScheduleRequestBuilder> _manager;
        /// <summary>
        /// Strategies are told apart by ExecutionMode, and GetStrategy takes the first one whose
        /// mode matches the schedule's.
        /// </summary>
        private readonly IEnumerable<IScheduleExecutionRequestStrategy> _scheduleExecutionRequestStrategy;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        /// <summary>
        /// Each dependency is required, and a null argument throws ArgumentNullException naming it.
        /// </summary>
        public ScheduleRequestManager(IRepository<Schedule> scheduleRepository,
                                      IRepository<ScheduleTrigger> triggerRepository,
                                      IRepository<AgentInstance> agentInstanceRepository,
                                      IManager<ScheduleRequest, ScheduleRequestBuilder> manager,
                                      IEnumerable<IScheduleExecutionRequestStrategy> scheduleExecutionRequestStrategy,
                                      IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            _scheduleRepository = scheduleRepository ?? throw new ArgumentNullException(nameof(scheduleRepository));
            _triggerRepository = triggerRepository ?? throw new ArgumentNullException(nameof(triggerRepository));
            _agentInstanceRepository = agentInstanceRepository ?? throw new ArgumentNullException(nameof(agentInstanceRepository));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _scheduleExecutionRequestStrategy = scheduleExecutionRequestStrategy ?? throw new ArgumentNullException(nameof(scheduleExecutionRequestStrategy));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        /// <summary>
        /// Only active triggers produce a request; for a once trigger the background job id is
        /// cleared on the loaded trigger before the request is created.
        /// </summary>
        public void CreateScheduleRequestFromTrigger(long triggerId, long userId)
        {
            var trigger = _triggerRepository.Find(triggerId);

            if (IsTriggerActive(trigger))
            {
                ClearBackgroundIdIfItIsOnceTrigger(trigger);
                CreateScheduleRequestFromSchedule(trigger.ScheduleId, userId);
            }
        }

        private static void ClearBackgroundIdIfItIsOnceTrigger(ScheduleTrigger trigger)
        {
            if (trigger is ScheduleOnceTrigger)
                trigger.BackgroundJobId = null;
        }

        private bool IsTriggerActive(ScheduleTrigger trigger)
        {
            // Any trigger that is not an active-period trigger counts as active, while
            // active-period triggers defer to the date check.
            return !(trigger is ScheduleActivePeriodTrigger activePeriodTrigger) || CanExecuteActivePeriodTrigger(activePeriodTrigger);
        }

        private static bool CanExecuteActivePeriodTrigger(ScheduleActivePeriodTrigger activePeriodTrigger)
        {
            // Whole local calendar days are compared, so a period starting late on day D is
            // already active at the start of D, and a null EndAt leaves the period open-ended.
            // Example: StartAt D 18:00 and EndAt D+2 09:00 give active on D, D+1 and D+2, and
            // inactive on D+3.
            var today = DateTime.Now.Date;

            return today >= activePeriodTrigger.ActivePeriod.StartAt.Date && (activePeriodTrigger.ActivePeriod.EndAt == null || today <= activePeriodTrigger.ActivePeriod.EndAt.Value.Date);
        }

        public void CreateScheduleRequestFromSchedule(long scheduleId, long userId)
        {
            // New requests start as Pending with the requesting user; execution requests are added
            // later by CreateExecutionRequests.
            _manager.Create(b =>
            {
                b.SetScheduleId(scheduleId);
                b.SetStatus(ScheduleRequestStatusEnum.Pending);
                b.SetUserId(userId);
            });
        }

        public void CreateExecutionRequests(ScheduleRequest scheduleRequest)
        {
            var schedule = GetScheduleFromRequest(scheduleRequest.ScheduleId);
            var executionRequestStrategy = GetStrategy(schedule.ExecutionMode);

            // Each environment of the schedule ends up in exactly one of these two lists.
            List<ScheduleExecutionEnvironment> onlineExecutionEnvironments = new List<ScheduleExecutionEnvironment>();
            List<ScheduleExecutionEnvironment> unavailableExecutionEnvironments = new List<ScheduleExecutionEnvironment>();

            TryToConnectToAgents(schedule.ExecutionEnvironments, onlineExecutionEnvironments, unavailableExecutionEnvironments);

            _manager.Edit(scheduleRequest.Id, b =>
            {
                // The unavailable list is cleared first, so it is rebuilt from this run's check.
                b.ClearUnavailableServers();
                foreach (var env in unavailableExecutionEnvironments)
                {
                    b.AddUnavailableServer(env.ServerName);
                }

                // With at least one online server the request goes to Executing and receives
                // requests for online environments only; with none it is marked Failed and no
                // execution requests are added.
                if (HasAnyOnlineExecutionEnvironment(onlineExecutionEnvironments))
                {
                    b.SetStatus(ScheduleRequestStatusEnum.Executing);
                    foreach (var request in GetExecutionRequestsFromStrategy(executionRequestStrategy, schedule.Activities, onlineExecutionEnvironments, scheduleRequest))
                    {
                        b.AddExecutionRequest(request);
                    }
                }
                else
                {
                    b.SetStatus(ScheduleRequestStatusEnum.Failed);
                }
            });
        }

        /// <summary>
        /// Eager-loads activities with their headers and environments with their Environment, so
        /// the strategy and the agent lookup work on populated navigations; First throws
        /// InvalidOperationException when the id matches no schedule.
        /// </summary>
        private Schedule GetScheduleFromRequest(long scheduleId) => _scheduleRepository.Store.Where(x => x.Id == scheduleId).Include(x => x.Activities)
                                                                                                                      .ThenInclude(x => x.Activity)
                                                                                                                      .ThenInclude(x => x.ActivityHeader)
                                                                                                                      .Include(x => x.ExecutionEnvironments)
                                                                                                                      .ThenInclude(x => x.Environment)
                                                                                                                      .First();

        /// <summary>
        /// First throws InvalidOperationException when no registered strategy handles the mode.
        /// </summary>
        private IScheduleExecutionRequestStrategy GetStrategy(ScheduleExecutionMode executionMode) => _scheduleExecutionRequestStrategy.First(x => x.ExecutionMode == executionMode);

        private void TryToConnectToAgents(IEnumerable<ScheduleExecutionEnvironment> executionEnvironments,
                                          List<ScheduleExecutionEnvironment> onlineExecutionEnvironments,
                                          List<ScheduleExecutionEnvironment> unavailableExecutionEnvironments)
        {
            // Agents for all environments are fetched in one call and then matched to each
            // environment in memory.
            var agents = GetAgentsFromExecutionEnvironments(executionEnvironments);

            foreach (var executionEnvironment in executionEnvironments)
            {
                // Example: with environments SRV1 and srv2, where only an agent named srv1 exists
                // and reports online, SRV1 goes to the online list and srv2 to the unavailable
                // list.
                var agent = GetAgentFromExecutionEnvironment(agents, executionEnvironment);

                if (IsAgentOnline(agent))
                {
                    onlineExecutionEnvironments.Add(executionEnvironment);
                }
                else
                {
                    unavailableExecutionEnvironments.Add(executionEnvironment);
                }
            }
        }

        private IEnumerable<AgentInstance> GetAgentsFromExecutionEnvironments(IEnumerable<ScheduleExecutionEnvironment> executionEnvironments)
        {
            // Names are lowercased before the repository lookup, and the in-memory match below is
            // ordinal and case-insensitive, so returned agents pair with environments whatever
            // their casing.
            var serverNames = executionEnvironments.Select(x => x.ServerName.ToLower()).ToArray();
            return _agentInstanceRepository.GetAgentInstancesFromServerNames(serverNames);
        }

        private static AgentInstance GetAgentFromExecutionEnvironment(IEnumerable<AgentInstance> agents, ScheduleExecutionEnvironment executionEnvironment)
        {
            // Returns null when no agent matches, and the first match when several do.
            return agents.FirstOrDefault(x => string.Equals(x.ServerName, executionEnvironment.ServerName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A missing agent counts as offline without asking the resolver.
        /// </summary>
        private bool IsAgentOnline(AgentInstance agent) => agent != null && _agentConnectionStatusResolver.IsOnline(agent);
        
        private static bool HasAnyOnlineExecutionEnvironment(IEnumerable<ScheduleExecutionEnvironment> onlineExecutionEnvironments) => onlineExecutionEnvironments.Any();

        private static IEnumerable<ExecutionRequest> GetExecutionRequestsFromStrategy(IScheduleExecutionRequestStrategy executionRequestStrategy, IEnumerable<ScheduleActivity> activities, List<ScheduleExecutionEnvironment> onlineExecutionEnvironments, ScheduleRequest scheduleRequest)
        {
            // The execution requests carry the schedule request's UserId, the user who started
            // this run.
            return executionRequestStrategy.CreateExecutionRequests(activities, onlineExecutionEnvironments, scheduleRequest.UserId);
        }

        /// <summary>
        /// Only the status is set through the builder here.
        /// </summary>
        public void MarkScheduleRequestAsDone(long scheduleRequestId) => _manager.Edit(scheduleRequestId, b => b.SetStatus(ScheduleRequestStatusEnum.Done));
    }
}
