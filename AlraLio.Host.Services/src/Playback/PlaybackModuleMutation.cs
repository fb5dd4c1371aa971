/*
 * Exposes GraphQL playback mutations for the calling agent instance: two nested groups, plus
 * resolvers that create and update playback logs. Creating a log checks that the declared server
 * matches the agent's server name or IP address. It then collects user group permissions from the
 * activity header of the new log and of every ancestor log, and builds the log with those groups.
 * Updating looks up the log by id and the agent's server name, then applies the optional status
 * and test sections under the bag id. The resolvers read the services that only the service-taking
 * constructor assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using GraphQL;
using GraphQL.Types;

using AlraLio.Apis;
using AlraLio.HostApi.Playback;
using AlraLio.Host.Services.Playback.Inputs;
using AlraLio.Host.Services.Playback.Types;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;

namespace AlraLio.Host.Services.Playback
{
    internal class PlaybackModuleMutation: ObjectGraphType
    {
        private readonly IAgentInstanceContext _agentContext;
        private readonly IManager<PlaybackLog, PlaybackLogBuilder> _logManager;
        private readonly IManager<ExecutionRequest, ExecutionRequestBuilder> _requestManager;
        private readonly IRepository<Activity> _activities;
        private readonly IRepository<ActivityHeader> _headers;

        /// <summary>
        /// Chains to the parameterless constructor so every field is registered first. The services
        /// are then null-checked and stored for the resolvers to read when a request runs.
        /// </summary>
        public PlaybackModuleMutation(
            IAgentInstanceContext agentContext,
            IManager<PlaybackLog, PlaybackLogBuilder> logManager,
            IManager<ExecutionRequest, ExecutionRequestBuilder> requestManager,
            IRepository<Activity> activities,
            IRepository<ActivityHeader> headers
        ) : this()
        {
            _agentContext = agentContext ?? throw new ArgumentNullException(nameof(agentContext));
            _logManager = logManager ?? throw new ArgumentNullException(nameof(logManager));
            _requestManager = requestManager ?? throw new ArgumentNullException(nameof(requestManager));
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        public PlaybackModuleMutation()
        {
            // Resolves to an empty object because the parent value carries no data; it only lets
            // GraphQL descend into the nested mutation type's own fields.
            Field<ExecutionRequestMutation>("executionRequest")
                .Description("Operações em pedidos de execução")
                .Resolve(x => new { });

            Field<ExecutionQueueMutation>("queue")
                .Description("Operações na fila de execução")
                .Resolve(x => new { });



            Field<PlaybackLogType, PlaybackLog>("createLog")
                .Argument<NonNullGraphType<CreatePlaybackLogInput>>("data", "Informações do log sendo criado")
                .ResolveAsync(CreateLogAsync);

            // The id argument is declared as an ID graph type but is read as a long inside the
            // resolver.
            Field<PlaybackLogType, PlaybackLog>("updateLog")
                .Argument<NonNullGraphType<GraphQL.Types.IdGraphType>>("id", "Identificador do log")
                .Argument<NonNullGraphType<UpdatePlaybackLogInput>>("data", "Informações do log")
                .ResolveAsync(UpdateLogAsync);
        }


        #region helpers

        /// <summary>
        /// Applies a partial update. Absent sections and absent scalar values leave the stored log
        /// as it was, while stage, alert and test lists are only ever appended.
        /// </summary>
        private async Task<PlaybackLog> UpdateLogAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");
            var data = context.GetArgument<UpdatePlaybackLogBag>("data");

            if (_agentContext.CurrentAgentInstance == null)
            {
                throw new ExecutionError("Uma instancia do agent é nescessária");
            }

            // The filter also matches the agent's server name, so an agent can only reach logs
            // recorded for its own server, even with a valid id.
            return await _logManager.EditAsync(
                x => x.Id == id && x.ServerName == _agentContext.CurrentAgentInstance.ServerName,
                log =>
                {
                    if (data.Status != null)
                    {
                        // Every scalar inside the status section is written only when it has a
                        // value. For example, sending only currentStep 3 leaves the current status
                        // and total steps unchanged.
                        log.WithStatus(data.BagId, _ =>
                        {
                            if (data.Status.CurrentStatus.HasValue) _.CurrentStatus = (PlaybackLogStatusFlag)data.Status.CurrentStatus.Value;
                            if (data.Status.CurrentStep.HasValue) _.CurrentStep = data.Status.CurrentStep.Value;
                            if (data.Status.TotalSteps.HasValue) _.TotalSteps = data.Status.TotalSteps.Value;

                            if (!data.Status.AddStages.IsNullOrEmpty())
                            {
                                // Stages are appended in input order, each tagged with the same
                                // bag id as the section edit.
                                data.Status.AddStages.ToList().ForEach(x =>
                                {
                                    _.AddStage(x.Step, x.Message, x.Timestamp, data.BagId);
                                });
                            }

                            if (!data.Status.AddAlerts.IsNullOrEmpty())
                            {
                                data.Status.AddAlerts.ToList().ForEach(x =>
                                {
                                    _.AddAlert(x.Step, x.Message, x.Timestamp, data.BagId);
                                });
                            }
                        });
                    }

                    if (data.Tests != null)
                    { 
                        // The numeric result values are cast straight to the test result flag
                        // enum, both for the overall result and for each added test item.
                        log.WithTests(data.BagId, _ =>
                        {
                            if (data.Tests.Result.HasValue)
                            {
                                _.Result = (PlaybackLogTestResultFlag)data.Tests.Result.Value;
                            }

                            if (!data.Tests.AddTests.IsNullOrEmpty())
                            {
                                data.Tests.AddTests.ToList().ForEach(x =>
                                {
                                    _.AddItem((PlaybackLogTestResultFlag)x.Result, x.Description, x.DataJson, data.BagId);
                                });
                            }
                        });
                    }

                    // Runs on every edit, even when both the status and tests sections are null.
                    log.WithResult();
                }
            );
        }

        private async Task<PlaybackLog> CreateLogAsync(IResolveFieldContext<object> context)
        {
            var data = context.GetArgument<CreatePlaybackLogDto>("data");

            if (_agentContext.CurrentAgentInstance == null)
            {
                throw new ExecutionError("Uma instancia do agent é nescessária");
            }

            // The server name comes from the input, not from the agent, so it has to be validated
            // against the agent below.
            var serverName = data.ServerName;

            if (serverName == null)
            {
                throw new ExecutionError("Nome do servidor não encontrado.");
            }

            var atualDataHost = serverName;
            var currentDataHost = _agentContext.CurrentAgentInstance.ServerName;
            
            // Passes when the name matches the agent's server name ignoring case, or when it
            // equals the agent's IP address exactly. For example, "HOST01" passes against server
            // name "host01", while an IP string must match character for character.
            if (!atualDataHost.Equals(currentDataHost, StringComparison.InvariantCultureIgnoreCase) &&
                !atualDataHost.Equals(_agentContext.CurrentAgentInstance.IpAddress))
            {
                throw new ExecutionError("Servidor de execução " + atualDataHost + " e agent " + currentDataHost + " não são iguais.");
            }

            // Permissions are gathered before the builder runs, because the create callback below
            // is synchronous and cannot await.
            var permissions = await GetPermissionsAsync(data);

            return _logManager.Create(log =>
            {
                log.WithActivityId(data.ActivityId);
                log.WithActivitySerializedSnapshot(data.ActivitySerializedSnapshot);
                log.WithExecutionRequestId(data.ExecutionRequestId);
                log.WithEnvironment(data.Environment.ToDictionary());
                log.WithParameters(data.Parameters.ToDictionary());
                log.SetServerName(serverName);

                // A null ParentId and a ParentId of 0 both mean the log has no parent.
                if (data.ParentId.HasValue)
                {
                    if (data.ParentId.Value != 0)
                    {
                        var parent = _logManager.Repository.Find(data.ParentId.Value);

                        log.WithParent(parent);
                    }
                }

                // Each collected group may modify the log but may neither delete it nor manage its
                // permissions.
                foreach (var permission in permissions)
                {
                    log.AddOrUpdateUserGroupPermissions(permission.UserGroupId, group =>
                    {
                        group.CanDelete = false;
                        group.CanManagePermissions = false;
                        group.CanModify = true;
                    });
                }
            });
        }

        /// <summary>
        /// Combines the permissions of the new log's activity header with those of every ancestor
        /// log, dropping duplicates through Union.
        /// </summary>
        private async Task<IEnumerable<ActivityUserGroupPermissions>> GetPermissionsAsync(CreatePlaybackLogDto data)
        {
            var permissions = await GetHeaderPermissionsAsync(data.ActivityId);
            var parentPermissions = await GetPermissionsFromParents(data.ParentId);

            return permissions.Union(parentPermissions);
        }

        /// <summary>
        /// Walks up the parent chain recursively until ParentId is null or 0. For example, with
        /// parent 7, whose parent is 4, whose ParentId is 0, it collects the header permissions of
        /// log 7's activity and log 4's activity, then stops.
        /// </summary>
        private async Task<IEnumerable<ActivityUserGroupPermissions>> GetPermissionsFromParents(long? parentId)
        {
            List<ActivityUserGroupPermissions> permissions = new List<ActivityUserGroupPermissions>();

            if (parentId.HasValue && parentId.Value != 0)
            {
                var parent = _logManager.Repository.Find(parentId.Value);

                var headerPermissions = await GetHeaderPermissionsAsync(parent.ActivityId);
                var parentPermissions = await GetPermissionsFromParents(parent.ParentId);

                var all = headerPermissions.Union(parentPermissions);

                permissions.AddRange(all);
            }

            return permissions;
        }

        /// <summary>
        /// Resolves the activity, then its header, and returns the header's user group permission
        /// collection.
        /// </summary>
        private async Task<IEnumerable<ActivityUserGroupPermissions>> GetHeaderPermissionsAsync(long activityId)
        {
            var activity = await _activities.FindAsync(activityId);

            var header = await _headers.FindAsync(activity.ActivityHeaderId);

            // The permission collection is read only after this load call has been made on the
            // header.
            await _headers.LoadUserGroupPermissionsAsync(header);

            return header.UserGroupPermissions;
        }
        
        #endregion
    }

}
