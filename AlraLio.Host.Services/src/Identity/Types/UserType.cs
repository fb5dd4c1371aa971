/*
 * Exposes a User as a GraphQL object whose fields resolve per request the user's permissions from
 * role assignments, environments granted through access control, and user groups the user has
 * access entries for. The public constructor chains to the private one, which declares every
 * field, then stores the injected services that the resolver lambdas read when invoked. Both
 * environment fields add an obsolete-usage error to the response and still return their data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Host.Services.Activities;
using AlraLio.Host.Services.Environments.Types;
using AlraLio.Providers.GraphQL.Errors;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Identity.Types
{
    public class UserType : ObjectGraphType<User>
    {
        private readonly Lazy<IRepository<UserRole>> _userRoles;
        private readonly Lazy<IRepository<Role>> _roles;
        private readonly Lazy<IEntityAccessControl<EnvironmentSettings, EnvironmentUserGroupPermissions>> _environmentsAccessControl;
        private readonly Lazy<IUserGroupAccessControl> _userGroupAccessControl;
        private readonly Lazy<IRepository<UserGroup>> _userGroups;
        private readonly IUserGroupAccessManager _userGroupAc;
        protected const string DISPLAY_NAME_IN = "displayNameIn";
        protected const string ID_IN = "idIn";

        /// <summary>
        /// Because of ": this()" the fields are declared before the assignments below, which works
        /// only because resolvers read the fields when a query runs, not here. A null dependency
        /// throws immediately.
        /// </summary>
        public UserType(
            Lazy<IRepository<UserRole>> userRoles,
            Lazy<IRepository<Role>> roles,
            Lazy<IEntityAccessControl<EnvironmentSettings, EnvironmentUserGroupPermissions>> environmentsAccessControl,
            Lazy<IUserGroupAccessControl> userGroupAccessControl,
            Lazy<IRepository<UserGroup>> userGroups,
            IUserGroupAccessManager userGroupAc) : this()
        {
            _userRoles = userRoles ?? throw new ArgumentNullException(nameof(userRoles));
            _roles = roles ?? throw new ArgumentNullException(nameof(roles));
            _environmentsAccessControl = environmentsAccessControl ?? throw new ArgumentNullException(nameof(environmentsAccessControl));
            _userGroupAccessControl = userGroupAccessControl ?? throw new ArgumentNullException(nameof(userGroupAccessControl));
            _userGroups = userGroups ?? throw new ArgumentNullException(nameof(userGroups));
            _userGroupAc = userGroupAc ?? throw new ArgumentNullException(nameof(userGroupAc));
        }

        /// <summary>
        /// Private, so the class is built only through the constructor that takes dependencies. The
        /// GraphQL type name comes from the User class name.
        /// </summary>
        private UserType()
        {
            Name = typeof(User).Name;
            Field<IdGraphType>().Name("id").Resolve(x => x.Source.Id);
            Field(x => x.DisplayName);

            // Permissions are the union of all roles' permission strings with duplicates removed.
            // For example, roles holding [a, b] and [b, c] give [a, b, c]; a user with no roles
            // gets an empty list.
            Field<ListGraphType<StringGraphType>>(
                "permissions",
                resolve: context =>
                    GetUserRoles(context)
                        .SelectMany(x => x.Permissions)
                        .Distinct()
            );

            Field<EnvironmentSettingsType>(
                "environment",
                arguments: new QueryArguments(new QueryArgument<IdGraphType>
                {
                    Name = "id"
                }
                ),
                resolve: GetEnvironmentById
            );

            Field<PaginationResultType<EnvironmentSettingsType>>(
                "environments",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<IntGraphType>>
                {
                    Name = "page"
                },
                    new QueryArgument<NonNullGraphType<IntGraphType>>
                    {
                        Name = "pageSize"
                    }
                ),
                resolve: GetAllUserEnvironments
            );
            
            Field<UserGroupType, UserGroup>().Name("userGroup")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do grupo desejado")
                .Resolve(ctx =>
                {
                    // The group is returned only when the user has an access entry for that id;
                    // otherwise the result is null, so an unknown id and an inaccessible one look
                    // the same.
                    var id = ctx.GetArgument<long>("id");
                    var userGroupAccessIds = _userGroupAc.GetByUserId(ctx.Source.Id).Select(x => x.UserGroupId).ToArray();

                    var result = userGroupAccessIds.Contains(id)
                        ? _userGroups.Value.Find(id)
                        : null;

                    return result;
                });

            Field<ListGraphType<UserGroupType>, IEnumerable<UserGroup>>().Name("userGroups")
                .Argument<ListGraphType<IdGraphType>>(ID_IN,"Grupos que contenham os Ids especificados")
                .Argument<ListGraphType<StringGraphType>>(DISPLAY_NAME_IN,"Grupos que contenham o nome especificado")
                .Resolve(ctx =>
                {
                    var userId = ctx.Source.Id;
                    var idIn = ctx.GetArgument<long[]>(ID_IN);
                    var displayNameIn = ctx.GetArgument<string[]>(DISPLAY_NAME_IN);
                    var userGroupAccessIds = _userGroupAc.GetByUserId(userId).Select(x => x.UserGroupId).ToArray();

                    // Both filters are optional: a null or empty list skips it, otherwise the
                    // match must be exact. For example, accessible groups 2 and 3 with idIn [1, 2]
                    // return only group 2.
                    var result = _userGroups.Value
                        .Find(x => userGroupAccessIds.Contains(x.Id))
                        .Where(x=> idIn.IsNullOrEmpty() || idIn.Contains(x.Id))
                        .Where(x=> displayNameIn.IsNullOrEmpty() || displayNameIn.Contains(x.DisplayName))
                        .ToList();

                    return result;
                });

            // Passes the same User on as the source of the activities module.
            Field<ActivitiesModuleQuery>().Name("activities")
                .Resolve(context => context.Source);
        }

        private object GetAllUserEnvironments(IResolveFieldContext<User> context)
        {
            // Environments come from every permission entry the user has, de-duplicated and
            // ordered by id so pages stay consistent; paging itself is left to PaginationHelpers
            // with the context.
            var q = _environmentsAccessControl.Value
                .GetAllPermissionsQuery(context.Source)
                .Select(x => x.Environment)
                .Distinct()
                .OrderBy(x => x.Id);
            
            // Added as an error entry while the result is still returned, so clients receive both
            // data and the notice.
            context.Errors.Add(new ObsoleteExecutionError("Favor utilizar em environments.environmentList"));
            
            return PaginationHelpers.GetPaginationResult<User, EnvironmentSettings>(context, q);
        }

        private object GetEnvironmentById(IResolveFieldContext<User> context)
        {
            // A missing id becomes 0. The lookup is limited to environments the user holds
            // permissions on, and no match gives null.
            var environmentId = context.GetArgument("id", 0L);
            
            context.Errors.Add(new ObsoleteExecutionError("Favor utilizar em environments.environment"));
            
            return _environmentsAccessControl.Value
                .GetAllPermissionsQuery(context.Source)
                .Where(x => x.EnvironmentId == environmentId)
                .Select(x => x.Environment)
                .FirstOrDefault();
        }

        /// <summary>
        /// Reads role assignments straight from the repository's Store, filters them by the user's
        /// id and materialises the roles into a list.
        /// </summary>
        private ICollection<Role> GetUserRoles(IResolveFieldContext<User> context)
        {
            return _userRoles.Value.Store
                .Where(x => x.UserId == context.Source.Id)
                .Select(x => x.Role)
                .ToList();
        }
    }
}
