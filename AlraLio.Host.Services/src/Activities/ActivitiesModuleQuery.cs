/*
 * Exposes activity data as the root GraphQL query object. The parameterless constructor declares
 * every field, and the dependency-injected constructor chains to it before storing the services
 * that the resolvers use. Single-item resolvers run an access check for the requested id before
 * loading through an entity loader. List resolvers start from the current user's permission query,
 * narrow it with the filter arguments and paginate last. Extra pass-through fields come from a
 * reflection scan of types marked with ActivityQueryAttribute; the scan runs once and every
 * instance shares its result.
 */
using GraphQL.Types;
using GraphQL;
using System;
using System.Collections.Generic;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Domain.Activities.Entities;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Core.Domain.Repositories;
using System.Linq;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Headers.Types;
using AlraLio.Host.Services.Helpers;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Host.Services.Activities.Resources;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Host.Services.Activities.Generics.Helpers;
using AlraLio.Abstractions;
using AlraLio.Abstractions.Reflection;
using System.Reflection;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using Microsoft.EntityFrameworkCore;

namespace AlraLio.Host.Services.Activities
{
    internal class ActivitiesModuleQuery : ObjectGraphType
    {
        /// <summary>
        /// Each entry holds the graph type, the field name and the description. Lazy means the scan
        /// runs on first use and the list is then reused by every later construction.
        /// </summary>
        private static readonly Lazy<IEnumerable<(Type, string, string)>> _queries = new Lazy<IEnumerable<(Type, string, string)>>(() =>
        {
            var definitions = new List<(Type, string, string)>();

            // Only assemblies already loaded when the lazy value is first read, and whose full
            // name starts with "AlraLio", are scanned.
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.FullName.StartsWith("AlraLio"))
                .SelectMany(x => x.GetTypes())
                .Where(t => MutationTypePredicate(t))
                .ToList()
                .ForEach(mutationType =>
                {
                    // Never null here, because the predicate only admits types that carry this
                    // attribute.
                    var attr = mutationType.GetCustomAttribute<ActivityQueryAttribute>();

                    // The field name always ends in "Activity": "report" becomes "reportActivity",
                    // while "reportActivity" is kept as is.
                    definitions.Add((mutationType, attr.FieldName.EndsWith("Activity") ? attr.FieldName : attr.FieldName + "Activity", attr.Description));
                });

            return definitions;
        });

        /// <summary>
        /// Accepts concrete types that carry ActivityQueryAttribute; abstract types are skipped
        /// even when marked.
        /// </summary>
        internal static bool MutationTypePredicate(Type t)
        {
            return !t.IsAbstract && t.GetCustomAttribute<ActivityQueryAttribute>() != null;
        }

        private readonly IActivityAccessControl _accessControl;
        private readonly IUserContext _userContext;
        private readonly IEntityLoader<Activity> _activitiesLoader;
        private readonly IEntityLoader<ActivityHeader> _headersLoader;
        private readonly IRepository<ActivityHeader> _headers;
        private readonly IRepository<ActivityResource> _resources;
        private readonly IRepository<GraphProjectNode> _nodes;

        /// <summary>
        /// Chaining to this() registers all fields first, then each dependency is checked for null
        /// and stored, so construction fails early on a missing service.
        /// </summary>
        public ActivitiesModuleQuery(
            IActivityAccessControl accessControl,
            IUserContext userContext,
            IEntityLoader<Activity> activitiesLoader,
            IEntityLoader<ActivityHeader> headersLoader,
            IRepository<ActivityHeader> headers,
            IRepository<ActivityResource> resource,
            IRepository<GraphProjectNode> nodes) : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _activitiesLoader = activitiesLoader ?? throw new ArgumentNullException(nameof(activitiesLoader));
            _headersLoader = headersLoader ?? throw new ArgumentNullException(nameof(headersLoader));
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
            _resources = resource ?? throw new ArgumentNullException(nameof(resource));
            _nodes = nodes ?? throw new ArgumentNullException(nameof(nodes));
        }

        /// <summary>
        /// Resolvers are bound as instance methods, so those that touch the injected repositories
        /// or services need an instance built through the injecting constructor.
        /// </summary>
        public ActivitiesModuleQuery()
        {
            Field<ActivityType, Activity>()
                .Name("activity")
                .Description("Pesquisa pelas informações de uma atividade")
                .Argument<IdGraphType>("id", "Identificador da atividade")
                .ResolveAsync(GetActivity);

            Field<ActivityHeaderType, ActivityHeader>()
                .Name("header")
                .Description("Pesquisa pelas informações de um cabecalho")
                .Argument<IdGraphType>("id", "Identificador do cabecalho")
                .ResolveAsync(GetActivityHeader);

            Field<PaginationResultType<ActivityType>, PaginationResult>()
                .Name("activityList")
                .Description("Pesquisa pela lista de atividades")
                .AddPaginationArguments()
                .AddOrderByArgument()
                .AddVersionArgument()
                .AddDisplayNameArgument()
                .AddIdInArgument()
                .Resolve(GetActivityList);

            Field<PaginationResultType<ActivityHeaderType>, PaginationResult>()
                .Name("headers")
                .AddPaginationArguments()
                .AddOrderByArgument()
                .AddUserGroupIdInArgument()
                .AddDisplayNameArgument()
                .AddDisplayNameInArgument()
                .AddTagIdInArgument()
                .AddIdInArgument()
                .AddIdNotInArgument()
                .AddTypeInArgument()
                .AddVersionArgument()
                .AddVersionInArgument()
                .Resolve(GetHeaderList);

            // Returns the parent source unchanged so the nested query type resolves its own
            // fields.
            Field<ActivityResourceQuery>()
                .Name("resources")
                .Resolve(_ => _.Source);

            Field<PaginationResultType<StringGraphType>, PaginationResult>()
                .Name("versions")
                .Description("Consulta pelas versões existentes no sistema")
                .AddPaginationArguments()
                .Argument<NonNullGraphType<StringGraphType>>("query", "Permite especificar os valores que a string versão possa conter")
                .Resolve(GetVersions);

            Field<ListGraphType<ActivityFamilyType>>()
                .Name("types")
                .Description("Consulta dos tipos de atividade disponíveis")
                .Resolve(GetTypes);

            Field<FixedActivitiesQuery>()
                .Name("fixedActivities")
                .Resolve(_ => _.Source);

            Field<ListGraphType<StringGraphType>>()
                .Name("usedByProjects")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador da atividade")
                .Resolve(GetUsedByProjects);
            
            // Each discovered type becomes a field named as computed in the scan, resolving to the
            // parent source just like resources and fixedActivities.
            foreach (var query in _queries.Value)
                Field(query.Item1, query.Item2, query.Item3, resolve: _ => _.Source);
        }

        /// <summary>
        /// Blocks on the access check before querying, so a failing check stops the resolver before
        /// any data is read. It then walks nodes that reference the activity to their projects, and
        /// from those to their headers, returning header display names. For example, one activity
        /// used in three nodes of the same project yields a single name, because of the Distinct
        /// calls.
        /// </summary>
        private IEnumerable<string> GetUsedByProjects(IResolveFieldContext<object> context)
        {
            // The argument is declared non-null, so the default of 0 is not normally used.
            var id = context.GetArgument("id", 0L);
            _accessControl.CheckCurrentUserHasAccessByActivityAsync(id).GetAwaiter().GetResult();

            var result = _nodes.Store.Where(x => x.ActivityId == id)
                .Include(x => x.Project)
                .Select(x => x.Project)
                .Distinct()
                .Include(x => x.ActivityHeader)
                .Select(x => x.ActivityHeader)
                .Distinct()
                .Select(x => x.DisplayName)
                .ToList();

            return result;
        }

        /// <summary>
        /// Collects concrete Activity subclasses from the AlraLio types. A type with
        /// ActivityGroupAttribute contributes its group's name and label. Otherwise its own
        /// ActivityTypeAttribute is used, and types with neither are skipped. Duplicates by Name
        /// keep the first entry met, and the result is sorted by Label. For example, two activity
        /// classes in group "Import" produce one "Import" entry.
        /// </summary>
        private object GetTypes(IResolveFieldContext<object> context)
        {
            var items = new List<ActivityTypeAttribute>();

            var query = AppDomain.CurrentDomain.GetAlraLioTypes()
                .Where(x => typeof(Activity).IsAssignableFrom(x) && !x.IsAbstract)
                .Where(x => x != null)
                .ToList();

            foreach (var type in query)
                if (TypeHasGroup(type))
                {
                    var group = type.GetCustomAttribute<ActivityGroupAttribute>();

                    if (group != null)
                        items.Add(new ActivityTypeAttribute(group.Name, group.Label));
                }
                else
                {
                    var attr = type.GetCustomAttribute<ActivityTypeAttribute>();

                    if (attr != null)
                        items.Add(attr);
                }

            return items.GroupBy(x => x.Name)
                .Select(x => x.First())
                .OrderBy(x => x.Label);
        }

        /// <summary>
        /// Tests for the group attribute among all attributes on the type, which decides whether
        /// GetTypes reads the group or the type attribute.
        /// </summary>
        private bool TypeHasGroup(Type activityType)
        {
            return activityType.GetCustomAttributes().Any(x => x is ActivityGroupAttribute);
        }

        /// <summary>
        /// Gathers distinct version strings across all headers, optionally filtered by substring.
        /// Sorting is by text rather than by number, so in descending order "9" comes before "10".
        /// </summary>
        private PaginationResult GetVersions(IResolveFieldContext<object> context)
        {
            var result = _headers.Store
                .SelectMany(x => x.Versions)
                .Select(x => x.Version)
                .Distinct();

            var queryString = context.GetArgument<string>("query");

            // The argument cannot be null but may be empty or whitespace; in that case no filter
            // is applied and every version is returned.
            if (!String.IsNullOrWhiteSpace(queryString))
            {
                result = result.Where(x => x.Contains(queryString));
            }

            result = result.OrderByDescending(x => x);

            return context.GetPaginationResult(result);
        }

        /// <summary>
        /// Only headers the current user has a permission for can appear.
        /// </summary>
        private PaginationResult GetHeaderList(IResolveFieldContext<object> context)
        {
            var displayName = context.GetDisplayNameArgument();
            var tagIds = context.GetTagIdInArgument();
            var idIn = context.GetIdInArgument();
            var idNotIn = context.GetIdNotInArgument();
            var typeIn = context.GetTypeInArgument();
            var version = context.GetVersionArgument();
            var versionIn = context.GetVersionInArgument();
            var displayNameIn = context.GetDisplayNameInArgument();
            var userGroupIdIn = context.GetUserGroupIdInArgument();

            var allPermissionsQuery = _accessControl.GetAllPermissionsQuery(_userContext.CurrentUser);

            // The user-group filter acts on permissions before projecting to headers. Distinct is
            // needed because one header can be reached through several permissions; the remaining
            // filters then act on headers.
            var headerQuery = allPermissionsQuery
                .WithUserGroupIdIn(userGroupIdIn)
                .Select(x => x.ActivityHeader)
                .Distinct()
                .WithDisplayName(displayName)
                .WithDisplayNameIn(displayNameIn)
                .WithTagsById(tagIds)
                .WithIdIn(idIn)
                .WithIdNotIn(idNotIn)
                .WithActivityAtVersion(version)
                .WithActivityVersionIn(versionIn)
                .WithActivityType(typeIn);

            return context.GetPaginationResult(headerQuery);
        }

        /// <summary>
        /// Lists individual activity versions rather than headers, still limited to headers the
        /// current user may access.
        /// </summary>
        private PaginationResult GetActivityList(IResolveFieldContext<object> ctx)
        {
            var displayName = ctx.GetDisplayNameArgument();
            var version = ctx.GetVersionArgument();
            var idIn = ctx.GetIdInArgument();

            // Headers are first filtered to those having the requested version. They are then
            // expanded to their versions, and AtVersion keeps the matching ones. Include loads
            // each activity's header with the page so header fields can be resolved from it.
            var result = _accessControl.GetAllPermissionsQuery(_userContext.CurrentUser)
                .Select(x => x.ActivityHeader)
                .Distinct()
                .WithDisplayName(displayName)
                .WithActivityAtVersion(version)
                .SelectMany(x => x.Versions)
                .Distinct()
                .AtVersion(version)
                .WithIdIn(idIn)
                .Include(x => x.ActivityHeader);

            return ctx.GetPaginationResult(result);
        }

        /// <summary>
        /// The access check takes the header id directly, unlike GetActivity, which checks by
        /// activity id; the load only runs after the check has completed.
        /// </summary>
        private async Task<ActivityHeader> GetActivityHeader(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id", 0);
            await _accessControl.CheckCurrentUserHasAccessAsync(id);
            return await _headersLoader.LoadByIdAsync(id);
        }

        /// <summary>
        /// The check is awaited before loading, so a failed check stops the resolver before the
        /// activity is read.
        /// </summary>
        private async Task<Activity> GetActivity(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id", 0);
            await _accessControl.CheckCurrentUserHasAccessByActivityAsync(id);

            return await _activitiesLoader.LoadByIdAsync(id);
        }
    }
}
