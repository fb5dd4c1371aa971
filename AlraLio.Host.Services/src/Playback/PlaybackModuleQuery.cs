/*
 * Serves three GraphQL query fields over playback data: one playback log by id, a filtered and
 * paginated list of logs, and the execution queue of a server. The public constructor first chains
 * to the private one, which registers the fields and binds their resolvers to this instance, and
 * then stores the injected repositories and access-control services that those resolvers use at
 * query time. The two log resolvers check the current user's access before building their queries,
 * while the queue resolver filters requests by server and status only.
 */
using System;
using System.Linq;
using GraphQL;
using GraphQL.Execution;
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.Playback.Types;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Playback
{
	public class PlaybackModuleQuery : ObjectGraphType<IAuthContext>
	{
		private readonly IRepository<ExecutionRequest> _requests;
		private readonly IRepository<Activity> _activities;
		private readonly IUserGroupAccessControl _userGroupAc;
		private readonly IActivityAccessControl _activityAc;
		private readonly IEntityAccessControl<PlaybackLog, PlaybackLogUserGroupPermissions> _logsAc;
		private readonly IRepository<PlaybackLog> _logs;
		private readonly IAuthContextAccessor _authAccessor;

		protected const String ACTIVITY_ID_IN_ARG = "activityIdIn";
		protected const String SERVER_NAME_IN_ARG = "serverNameIn";
		protected const String USER_GROUP_ID_IN_ARG = "userGroupIdIn";
		protected const String RESULT_IN_ARG = "resultIn";
		protected const String ROOT_ONLY_ARG = "justRoot";
		protected const String EXECUTION_REQUEST_ID_ARG = "executionRequestId";
		protected const String EXECUTION_REQUEST_ID_IN_ARG = "executionRequestIdIn";
		protected const String PARENT_ID_ARG = "parentId";
		protected const String VERSION_IN_ARG = "versionIn";
		protected const String ID_ARG = "id";
		protected const String FROM_ROOT_ARG = "fromRoot";

		/// <summary>
		/// Every dependency is required; a null argument throws ArgumentNullException.
		/// </summary>
		public PlaybackModuleQuery(IRepository<ExecutionRequest> requests, IRepository<Activity> activities,
			IUserGroupAccessControl userGroupAc, IActivityAccessControl activityAc,
			IEntityAccessControl<PlaybackLog, PlaybackLogUserGroupPermissions> logsAc, IRepository<PlaybackLog> logs,
			IAuthContextAccessor authAccessor) : this()
		{
			_requests = requests ?? throw new ArgumentNullException(nameof(requests));
			_activities = activities ?? throw new ArgumentNullException(nameof(activities));
			_userGroupAc = userGroupAc ?? throw new ArgumentNullException(nameof(userGroupAc));
			_activityAc = activityAc ?? throw new ArgumentNullException(nameof(activityAc));
			_logsAc = logsAc ?? throw new ArgumentNullException(nameof(logsAc));
			_logs = logs ?? throw new ArgumentNullException(nameof(logs));
			_authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
		}

		/// <summary>
		/// Private so that fields are registered only through the public constructor, which also
		/// supplies the dependencies the resolvers need.
		/// </summary>
		private PlaybackModuleQuery()
		{
			Field<PlaybackLogType>("playbackLog")
				.Description("Recupera um log de execução pelo id")
				.Argument<NonNullGraphType<IdGraphType>>(ID_ARG, "Identificador do log de execução")
				.Argument<BooleanGraphType, Boolean>(FROM_ROOT_ARG, "Filtro para carregar os dados do root ao invés do id passado como parâmetro", false)
				.Resolve(GetPlaybackLogById);

			Field<PaginationResultType<PlaybackLogType>>("playbackLogList")
				.Description("Listagem de logs de execução")
				.AddPaginationArguments()
				.AddOrderByArgument<IAuthContext, Object>()
				.Argument<ListGraphType<IdGraphType>>(ACTIVITY_ID_IN_ARG, "Filtro por id de atividade")
				.Argument<ListGraphType<StringGraphType>>(SERVER_NAME_IN_ARG, "Filtro por nome de servidor")
				.Argument<ListGraphType<IdGraphType>>(USER_GROUP_ID_IN_ARG, "Filtro por grupo que executou")
				.Argument<ListGraphType<PlaybackLogResultFlagEnum>>(RESULT_IN_ARG, "Filtro por resultado")
				.Argument<BooleanGraphType, Boolean>(ROOT_ONLY_ARG, "Filtro para carregar somente logs de atividades Root", false)
				.Argument<IdGraphType>(EXECUTION_REQUEST_ID_ARG, "Filtro pelo identificador do pedido de execução")
				.Argument<ListGraphType<IdGraphType>>(EXECUTION_REQUEST_ID_IN_ARG, "Filtro pelos identificadores dos pedidos de execução")
				.Argument<IdGraphType>(PARENT_ID_ARG, "Filtro pelo identificador do log pai")
				.Argument<ListGraphType<StringGraphType>>(VERSION_IN_ARG, "Filtro por versão")
				.Resolve(GetPlayckLogs);
			// Returns the execution requests still pending or in progress for one server, not a
			// paginated result.
			Field<ListGraphType<ExecutionRequestType>>("queue")
				.Description("Lista de itens na fila de execução")
				.Argument<NonNullGraphType<StringGraphType>>("serverName", "Nome do servidor")
				.Resolve(GetQueue);
		}

		private object GetQueue(IResolveFieldContext<IAuthContext> context)
		{
			var server = context.GetArgument<String>("serverName");
			// Both sides are lowered, so the server name matches case-insensitively; requests in
			// any status other than Enqueued or Running are left out.
			return _requests.Find(x => x.ServerName.ToLower() == server.ToLower()
			                           && (x.Status == ExecutionRequestStatus.Enqueued || x.Status == ExecutionRequestStatus.Running));
		}

		private PlaybackLog GetPlaybackLogById(IResolveFieldContext<IAuthContext> context)
		{
			var id = context.GetArgument<Int64>(ID_ARG);
			var fromRoot = context.GetArgument<Boolean>(FROM_ROOT_ARG);

			// The access check uses the requested id even when fromRoot is true, before the root
			// log is looked up.
			_logsAc.CheckUserHasAccess(context.Source.CurrentUser, id);

			return fromRoot ? _logs.GetRootPlaybackLogFromChildId(id) : _logs.GetPlaybackLogById(id);
		}

		/// <summary>
		/// Widens activity ids to every id sharing an ActivityHeaderId with them: given [5] where
		/// activity 5 has header 2 and activities 5, 8 and 11 share header 2, it returns [5, 8,
		/// 11]. Ids with no stored activity add nothing, and null or empty input comes back
		/// unchanged so later filters treat it as absent.
		/// </summary>
		private Int64[] LoadActivitiesVersions(Int64[] activitiesIds)
		{
			if (activitiesIds == null || activitiesIds.Length == 0)
				return activitiesIds;
			var result = new System.Collections.Generic.List<Int64>();
			// Kept as a deferred query and composed into the next Where, so both lookups run as
			// one query when enumerated.
			var baseActivities = _activities.Store.Where(x => activitiesIds.Contains(x.Id))
				.Select(x => x.ActivityHeaderId);
			var activitiesVersions = _activities.Store.Where(x => baseActivities.Contains(x.ActivityHeaderId))
				.Select(x => x.Id);
			result.AddRange(activitiesVersions);
			return result.ToArray();
		}

		private PaginationResult GetPlayckLogs(IResolveFieldContext<IAuthContext> context)
		{
			var activityIdIn = context.GetArgument<Int64[]>(ACTIVITY_ID_IN_ARG);
			var serverNameIn = context.GetArgument<String[]>(SERVER_NAME_IN_ARG);
			var userGroupIn = context.GetArgument<Int64[]>(USER_GROUP_ID_IN_ARG);
			var resultIn = context.GetArgument<PlaybackLogResultFlag[]>(RESULT_IN_ARG);
			var rootOnly = context.GetArgument<Boolean>(ROOT_ONLY_ARG);
			var executionRequestId = context.GetArgument<Int64?>(EXECUTION_REQUEST_ID_ARG);
			var executionRequestIds = context.GetArgument<Int64[]>(EXECUTION_REQUEST_ID_IN_ARG);
			var parentId = context.GetArgument<Int64?>(PARENT_ID_ARG);
			var versionIn = context.GetArgument<String[]>(VERSION_IN_ARG);
			// Group access is checked only when groups were passed.
			if (!userGroupIn.IsNullOrEmpty())
				_authAccessor.Context.CheckUserGroupAccess(userGroupIn);
			// Expansion runs before the access check, so the user must have access to every
			// version of each requested activity; Wait blocks on each asynchronous check in turn.
			activityIdIn = LoadActivitiesVersions(activityIdIn);
			activityIdIn.IfNotNullOrEmptyForEach(id => _activityAc.CheckCurrentUserHasAccessByActivityAsync(id).Wait());
			// Logs are reached through permission rows for the current user and projected to the
			// log itself, so Distinct keeps a log that more than one row points to from appearing
			// twice.
			var query = _logsAc.GetAllPermissionsQuery(context.Source.CurrentUser).Select(x => x.PlaybackLog)
				.WithActivityIdIn(activityIdIn).WithServerNameIn(serverNameIn).WithResultIn(resultIn)
				.WithVersionIn(versionIn).Distinct();
			if (!executionRequestIds.IsNullOrEmpty())
				query = query.Where(x => executionRequestIds.Contains(x.ExecutionRequestId.Value));
			// Can be combined with the list filter above, narrowing to their intersection.
			if (executionRequestId.HasValue)
				query = query.Where(x => x.ExecutionRequestId == executionRequestId.Value);
			// When a parent is given, the group and root-only filters are skipped and only that
			// parent's children are returned.
			if (parentId.HasValue)
			{
				query = query.Where(x => x.ParentId == parentId);
				var currentOrderBy = context.GetOrderByParam();
				// Appends Id to the caller's order, for example Name becomes Name then Id, so
				// children with equal sort keys keep a fixed order across pages; it must replace
				// the argument before GetPaginationResult reads it.
				context.Arguments["orderBy"] = new ArgumentValue(currentOrderBy.ToList().Concat(new[] {"Id"}), ArgumentSource.Literal);
			}
			else
				query = query.WithGroupIn(userGroupIn).RootOnly(rootOnly);
			return context.GetPaginationResult(query);
		}
	}
}
