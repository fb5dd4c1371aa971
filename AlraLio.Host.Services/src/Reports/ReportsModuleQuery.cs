/*
 * A GraphQL query type over the request's auth context with two fields. "executions" checks the
 * current user's access to every requested graph project id in turn, then fetches the exported
 * execution items for those ids. "reportLog" builds a query from the current user's report-log
 * permission rows, narrows it by log id and/or request id, and returns the first matching log. The
 * field declarations live in the parameterless constructor, which the injecting constructor calls
 * first through this(). The resolvers are instance methods that read the injected services when a
 * request runs.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Reports.Dtos;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.ValueObjects;
using AlraLio.Domain.Activities.Services;
using AlraLio.Host.Services.Reports.Fetchers;
using AlraLio.Host.Services.Reports.Types;

namespace AlraLio.Host.Services.Reports
{
    public class ReportsModuleQuery
        : ObjectGraphType<IAuthContext>
    {
        /// <summary>
        /// Argument names shared by the field declarations and the resolvers, so both sides read
        /// the same keys.
        /// </summary>
        protected const string GRAPH_PROJECTS_IDS_IN_ARG = "graphProjectsIdsIn";
        protected const string REPORT_LOG_ID_ARG = "id";
        protected const string REPORT_REQUEST_ID_ARG = "reportRequestId";

        private readonly IReportGraphProjectExecutionFetcher _reportGraphProjectExecutionFetcher;
        private readonly IActivityAccessControl _activityAccessControl;
        private readonly IEntityAccessControl<ReportLog, ReportLogUserGroupPermissions> _reportsLogsAc;

        public ReportsModuleQuery(
            IReportGraphProjectExecutionFetcher reportGraphProjectExecutionFetcher,
            IActivityAccessControl activityAccessControl,
            IEntityAccessControl<ReportLog, ReportLogUserGroupPermissions> reportsLogsAc
        ) : this()
        {
            _reportGraphProjectExecutionFetcher = reportGraphProjectExecutionFetcher ?? throw new ArgumentNullException(nameof(reportGraphProjectExecutionFetcher));
            _activityAccessControl = activityAccessControl ?? throw new ArgumentNullException(nameof(activityAccessControl));
            _reportsLogsAc = reportsLogsAc ?? throw new ArgumentNullException(nameof(reportsLogsAc));
        }

        public ReportsModuleQuery()
        {
            // Resolved asynchronously because both the access checks and the fetch are awaited.
            Field<ListGraphType<GraphProjectExportType>, IEnumerable<GraphProjectExportDto>>("executions")
                .Description("Lista de execuções exportadas")
                .Argument<ListGraphType<IdGraphType>>(GRAPH_PROJECTS_IDS_IN_ARG, "Ids dos projetos de teste")
                .ResolveAsync(GetGraphProjectsExportedItems);

            // Both arguments are optional in the schema; GetReportLogById rejects a request that
            // supplies neither.
            Field<ReportLogType, ReportLog>("reportLog")
                 .Description("Log de relatório")
                 .Argument<IdGraphType>(REPORT_LOG_ID_ARG, "Identificador do log de relatório")
                 .Argument<IdGraphType>(REPORT_REQUEST_ID_ARG, "Filtro pelo identificador da requisição")
                 .Resolve(GetReportLogById);
        }

        private ReportLog GetReportLogById(IResolveFieldContext<IAuthContext> context)
        {
            // A missing argument comes back as null, which the HasValue checks below treat as "no
            // filter".
            var reportLogId = context.GetArgument<long?>(REPORT_LOG_ID_ARG, default);
            var reportRequestId = context.GetArgument<long?>(REPORT_REQUEST_ID_ARG, default);

            // This must run before the query is built; without it an unfiltered query would return
            // whatever log the user's first permission row points to.
            ThrowIfRequestHasNoFilterParameters(reportLogId, reportRequestId);

            // The query starts from the user's permission rows, so only logs the user holds a
            // permission on can be reached.
            var reportLogPermissionsQuery = _reportsLogsAc.GetAllPermissionsQuery(context.Source.CurrentUser);

            if(reportLogId.HasValue)
            {
                reportLogPermissionsQuery = reportLogPermissionsQuery.Where(x => x.ReportLogId == reportLogId.Value);
            }

            // The filters combine: with id 5 and request id 9, log 5 is returned only if its
            // ReportRequestId is 9, otherwise the result is null.
            if(reportRequestId.HasValue)
            {
                reportLogPermissionsQuery = reportLogPermissionsQuery.Where(x => x.ReportLog.ReportRequestId == reportRequestId.Value);
            }

            // FirstOrDefault yields null when nothing matches, so the GraphQL field resolves to
            // null instead of raising an error.
            return reportLogPermissionsQuery
                .Select(x => x.ReportLog)
                .FirstOrDefault();
        }

        private void ThrowIfRequestHasNoFilterParameters(long? reportLogId, long? reportRequestId)
        {
            if (!reportLogId.HasValue && !reportRequestId.HasValue)
            {
                throw new ValidationException("É necessário informar ao menos um filtro");
            }
        }

        private async Task<IEnumerable<GraphProjectExportDto>> GetGraphProjectsExportedItems(IResolveFieldContext<IAuthContext> context)
        {
            var graphProjectsIds = context.GetArgument(GRAPH_PROJECTS_IDS_IN_ARG, default(IEnumerable<long>));
            await ThrowIfCurrentUserDoesNotHaveAccessToAnyGraphProject(graphProjectsIds);

            return await _reportGraphProjectExecutionFetcher.FetchFromGraphProjectsIds(graphProjectsIds);
        }

        /// <summary>
        /// Each id is awaited one after another; an exception from any check stops the loop, so the
        /// fetch in the caller never runs for that request.
        /// </summary>
        private async Task ThrowIfCurrentUserDoesNotHaveAccessToAnyGraphProject(IEnumerable<long> graphProjectsIds)
        {
            foreach (var graphProjectId in graphProjectsIds)
            {
                await _activityAccessControl.CheckCurrentUserHasAccessByActivityAsync(
                    graphProjectId);
            }
        }
    }
}
