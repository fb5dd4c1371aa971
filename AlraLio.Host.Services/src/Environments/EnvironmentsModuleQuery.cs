/*
 * Exposes GraphQL queries that read the environments the current user may see. Both resolvers
 * start from the access-control permission query for the current user and project each permission
 * row to its environment. This means visibility follows from user-group permissions. The list
 * query filters by group ids and display name and then pages the result. The single query returns
 * the first match for an id, or null.
 */
using GraphQL;
using GraphQL.Types;
using System.Linq;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Host.Services.Environments.Types;
using System;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Environments.Repositories;
using AlraLio.Host.Services.Activities.Generics.Helpers;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Host.Services.Helpers;

namespace AlraLio.Host.Services.Environments
{
    public class EnvironmentsModuleQuery : ObjectGraphType
    {
        private readonly IEntityAccessControl<EnvironmentSettings, EnvironmentUserGroupPermissions> _environmentsAc;
        private readonly IUserContext _userContext;

        /// <summary>
        /// Name of the group-id filter argument read by the list resolver.
        /// </summary>
        private const string USER_GROUP_ID_IN_ARG = "userGroupIdIn";

        public EnvironmentsModuleQuery(
            IEntityAccessControl<EnvironmentSettings, EnvironmentUserGroupPermissions> environmentsAc, 
            IUserContext userContext) : this()
        {
            _environmentsAc = environmentsAc ?? throw new ArgumentNullException(nameof(environmentsAc));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        /// <summary>
        /// Registers the two fields. The injected constructor chains here before assigning its
        /// services.
        /// </summary>
        public EnvironmentsModuleQuery()
        {
            Field<EnvironmentSettingsType, EnvironmentSettings>("default").Name("environment")
                .Description("Ambiente")
                .Argument<NonNullGraphType<IdGraphType>>("id", description: "Identificador do ambiente")
                .Resolve(GetEnvironmentById);

            Field<PaginationResultType<EnvironmentSettingsType>, PaginationResult>("default").Name("environmentList")
                .Description("Listagem de ambientes disponíveis para o usuário")
                .AddPaginationArguments()
                .AddOrderByArgument()
                .AddDisplayNameArgument()
                .AddUserGroupIdInArgument()
                .Resolve(GetAllUserEnvironments);
        }

        private PaginationResult GetAllUserEnvironments(IResolveFieldContext<object> context)
        {
            var userGroupId = context.GetArgument<long[]>(USER_GROUP_ID_IN_ARG);
            var displayName = context.GetDisplayNameArgument();

            // Distinct is needed because each permission row yields its environment, so an
            // environment reachable through two of the user's groups would otherwise appear twice.
            // Ordering by descending id happens before paging.
            var data = _environmentsAc.GetAllPermissionsQuery(_userContext.CurrentUser)
                .WithUserGroupIdIn(userGroupId)
                .Select(x => x.Environment)
                .OrderByDescending(x => x.Id)
                .Distinct()
                .WithDisplayName(displayName);


            return context.GetPaginationResult(data);
        }

        private EnvironmentSettings GetEnvironmentById(IResolveFieldContext<object> context)
        {
            // Falls back to 0 when the id argument is missing.
            long environmentId = context.GetArgument("id", 0L);

            // Returns null when the user holds no permission row for that environment, so a hidden
            // environment looks the same as a missing one.
            return _environmentsAc.GetAllPermissionsQuery(_userContext.CurrentUser)
                .Where(x => x.EnvironmentId == environmentId)
                .Select(x => x.Environment)
                .FirstOrDefault();
        }
    }
}
