/*
 * Exposes the quality dashboard as GraphQL query fields: a load flag, the dashboard groups, summed
 * execution counts and a paged execution list. The parameterless constructor registers every
 * field. The injecting constructor chains to it and then stores the manager and health checker.
 * Each resolver pulls version and user-group arguments (plus project name and status flags where
 * declared) from the context and passes them to the manager. The GraphQL field types then turn the
 * manager's result objects into output.
 */
using System;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Dashboards.Services.Results;
using AlraLio.Host.Services.Activities.Generics.Helpers;
using AlraLio.Host.Services.Dashboards.Extensions;
using AlraLio.Host.Services.Dashboards.Services;
using AlraLio.Host.Services.Dashboards.Types;
using AlraLio.Host.Services.Helpers;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Dashboards
{
    public class DashboardModuleQuery : ObjectGraphType
    {
        private readonly IQualityDashboardManager _qualityDashboardManager;
        private readonly IQualityDashboardHealthChecker _qualityDashboardHealthChecker;

        /// <summary>
        /// The chained this() runs first and registers the fields before the two services are
        /// stored. This order works because the resolvers capture the instance and read the fields
        /// only when a query runs, not when they are registered.
        /// </summary>
        public DashboardModuleQuery(IQualityDashboardManager qualityDashboardManager, IQualityDashboardHealthChecker qualityDashboardHealthChecker) : this()
        {
            _qualityDashboardManager = qualityDashboardManager ?? throw new ArgumentNullException(nameof(qualityDashboardManager));
            _qualityDashboardHealthChecker = qualityDashboardHealthChecker ?? throw new ArgumentNullException(nameof(qualityDashboardHealthChecker));
        }

        public DashboardModuleQuery()
        {
            // Reads the health checker's flag directly, without any arguments, so it reports the
            // same value for every version and user group.
            Field<BooleanGraphType, bool>()
                .Name("isLoaded")
                .Description("Verifica se o dashboard de qualidade está totalmente carregado")
                .Resolve(context => _qualityDashboardHealthChecker.IsLoaded());

            Field<QualityDashboardType, QualityDashboard>()
                .Name("qualityDashboard")
                .Description("Quality Dashboard")
                .AddNonNullVersionArgument()
                .AddNonNullUserGroupIdInArgument()
                .Resolve(GetQualityDashboard);

            // Declares the same four filter arguments as "executions", so a client can request
            // matching totals and rows by sending identical values to both fields.
            Field<ExecutionsResultType, ExecutionsResult>()
                .Name("executionsResult")
                .Description("Soma dos resultados dos projetos")
                .AddNonNullVersionArgument()
                .AddNonNullUserGroupIdInArgument()
                .AddQualityDashboardGraphProjectNameArgument()
                .AddQualityDashboardResultStatusInArgument()
                .Resolve(GetQualityDashboardExecutionsResult);

            // The order argument defaults to "-GraphProjectId" when the client omits it.
            // Pagination arguments are declared here, but the manager call below never receives
            // them.
            Field<PaginationResultType<GraphProjectExecutionType>>()
                .Name("executions")
                .Description("Lista de Execuções")
                .AddNonNullVersionArgument()
                .AddNonNullUserGroupIdInArgument()
                .AddQualityDashboardGraphProjectNameArgument()
                .AddQualityDashboardResultStatusInArgument()
                .AddPaginationArguments()
                .AddOrderByArgumentWithDefaultValues("-GraphProjectId")
                .Resolve(GetQualityDashboardDetailed);
        }

        private QualityDashboard GetQualityDashboard(IResolveFieldContext<object> context)
        {
            string version = context.GetVersionArgument();
            var userGroupId = context.GetUserGroupIdInArgument();
            var state = _qualityDashboardManager.GetQualityDashboardResult(version, userGroupId);
            return state;
        }

        /// <summary>
        /// The manager gets only the four filter values and returns the matching items. The resolve
        /// context is then passed to GetPaginationResult along with those items, so the declared
        /// pagination and order arguments can shape the returned page.
        /// </summary>
        private PaginationResult GetQualityDashboardDetailed(IResolveFieldContext<object> context)
        {
            string version = context.GetVersionArgument();
            var userGroupId = context.GetUserGroupIdInArgument();
            var graphProjectName = context.GetQualityDashboardGraphProjectNameArgument();
            var statusFlags = context.GetQualityDashboardResultStatusInArgument();

            var items = _qualityDashboardManager.GetQualityDashboardDetailed(
                version,
                userGroupId,
                graphProjectName,
                statusFlags
            );
            return context.GetPaginationResult(items);
        }

        private ExecutionsResult GetQualityDashboardExecutionsResult(IResolveFieldContext<object> context)
        {
            string version = context.GetVersionArgument();
            var userGroupId = context.GetUserGroupIdInArgument();
            var graphProjectName = context.GetQualityDashboardGraphProjectNameArgument();
            var statusFlags = context.GetQualityDashboardResultStatusInArgument();

            var items = _qualityDashboardManager.GetQualityDashboardExecutionsResult(
                version,
                userGroupId,
                graphProjectName,
                statusFlags
            );
            
            return items;
        }
    }
}
