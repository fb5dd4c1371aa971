/*
 * Builds the root query type, whose fields open each module's query type with a source taken from
 * the auth context or the agent instance context. The public constructor chains to the private
 * one, which declares the fields. The resolver lambdas read _auth and _agentContext only when a
 * query runs, so they see the values assigned after the chained constructor returns. Some modules
 * get the current user as their source and others get the whole auth context, so each module's
 * resolvers must expect the matching parent object.
 */
using System;
using System.Reflection;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Auth.Services;
using GraphQL.Types;

namespace AlraLio.Host.Services
{
    public class ApiQuery : ObjectGraphType
    {
        private readonly IAuthContextAccessor _auth;
        private readonly IAgentInstanceContext _agentContext;

        /// <summary>
        /// The chained constructor declares the fields before the dependencies below are stored and
        /// null-checked. This order is sound only because the resolvers capture the instance, not
        /// the field values.
        /// </summary>
        public ApiQuery(IAuthContextAccessor userContext, IAgentInstanceContext agentContext)
            : this()
        {
            _auth = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _agentContext = agentContext ?? throw new ArgumentNullException(nameof(agentContext));
        }

        /// <summary>
        /// This constructor is private, so the type can only be built through the public
        /// constructor with both dependencies. Each lambda here closes over the instance fields.
        /// </summary>
        private ApiQuery()
        {
            this.Field<Identity.Types.UserType>()
                .Name("currentUser")
                .Resolve(context => _auth.Context.CurrentUser);

            this.Field<Agents.Type.AgentInstanceType>()
                .Name("currentAgentInstance")
                .Resolve(context => _agentContext.CurrentAgentInstance);

            // The activities, identity, agents and tags modules get the current user as their
            // parent object, not the auth context.
            this.Field<Activities.ActivitiesModuleQuery>()
                .Name("activities")
                .Resolve(context => _auth.Context.CurrentUser);

            this.Field<Identity.IdentityModuleQuery>()
                .Name("identity")
                .Resolve(context => _auth.Context.CurrentUser);

            this.Field<Agents.AgentsQuery>()
                .Name("agents")
                .Resolve(context => _auth.Context.CurrentUser);

            this.Field<Tags.TagsModuleQueries>()
                .Name("tags")
                .Resolve(context => _auth.Context.CurrentUser);

            // From here on, modules get the whole auth context as their source instead of only the
            // user.
            this.Field<Schedules.SchedulesModuleQuery>()
                .Name("schedules")
                .Resolve(context => _auth.Context);

            this.Field<Environments.EnvironmentsModuleQuery>()
                .Name("environments")
                .Description("Pesquisa de ambientes")
                .Resolve(ctx => _auth.Context);

            this.Field<Servers.ServersModuleQuery>()
                .Name("servers")
                .Description("Pesquisa de servidores")
                .Resolve(x => _auth.Context);

            this.Field<Playback.PlaybackModuleQuery>()
                .Name("playback")
                .Description("Consulta de execuções")
                .Resolve(ctx => _auth.Context);

            this.Field<Playback.SchedulePlaybackModuleQuery>()
                .Name("schedulePlaybacks")
                .Description("Consulta de logs de agendamentos")
                .Resolve(ctx => _auth.Context);

            this.Field<Dashboards.DashboardModuleQuery>()
                .Name("dashboard")
                .Resolve(ctx => _auth.Context);

            this.Field<Reports.ReportsModuleQuery>()
                .Name("reports")
                .Resolve(ctx => _auth.Context);

            this.Field<Credentials.CredentialModuleQuery>()
                .Name("credentials")
                .Resolve(ctx => _auth.Context);

            // The version comes from the metadata of the assembly that contains this code,
            // formatted by Version.ToString.
            this.Field<StringGraphType>()
                .Name("backendVersion")
                .Resolve(context => Assembly.GetExecutingAssembly().GetName().Version.ToString());

            this.Field<TestCases.TestCasesModuleQuery>()
                .Name("testCases")
                .Resolve(ctx => _auth.Context);
        }
    }
}
