/*
 * Exposes GraphQL mutations that create, update and delete environment settings through a manager
 * and its repository. Update and delete first await the access-control check for the given id, and
 * create and update check the current user's access to every user group named in the submitted
 * permissions. The private constructor registers the three fields and binds them to the resolver
 * methods. The public constructor chains to it and then stores the services those resolvers use
 * when a request runs.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Host.Services.Environments.Inputs;
using AlraLio.Host.Services.Environments.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using GraphQL.Builders;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Dtos.Environments;
using System.Threading.Tasks;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Auth.Services;

namespace AlraLio.Host.Services.Environments
{
    internal class EnvironmentsModuleMutation : ObjectGraphType
    {
        private readonly IManager<EnvironmentSettings, EnvironmentBuilder> _environments;
        private readonly IEntityAccessControl<EnvironmentSettings> _accessControl;
        private readonly IAuthContextAccessor _authAccessor;

        /// <summary>
        /// Only registers fields. It is reached through the public constructor's this() call, and
        /// the resolvers it binds run later, when a request executes, by which time the services
        /// have been assigned.
        /// </summary>
        private EnvironmentsModuleMutation()
        {
            Field<EnvironmentSettingsType>("createEnvironment",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<EnvironmentInput>>() { Name = "data" }),
                resolve: CreateEnvironment);

            FieldAsync<EnvironmentSettingsType>("updateEnvironment",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<IdGraphType>> { Name = "id" },
                    new QueryArgument<NonNullGraphType<EnvironmentInput>>() { Name = "data" }),
                resolve: UpdateEnvironmentAsync);

            FieldAsync<BooleanGraphType>("deleteEnvironment",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<IdGraphType>> { Name = "id" }),
                resolve: DeleteEnvironmentAsync);
        }

        public EnvironmentsModuleMutation(IManager<EnvironmentSettings, EnvironmentBuilder> environments, IEntityAccessControl<EnvironmentSettings> accessControl, IAuthContextAccessor authAccessor) : this()
        {
            _environments = environments ?? throw new ArgumentNullException(nameof(environments));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
        }

        /// <summary>
        /// Awaits the delete-permission check for the id before calling Remove, then reports true
        /// to the caller.
        /// </summary>
        private async Task<object> DeleteEnvironmentAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");

            await _accessControl.CheckCurrentUserCanDeleteAsync(id);

            _environments.Repository.Remove(id);

            return true;
        }

        private async Task<object> UpdateEnvironmentAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");
            var data = context.GetArgument<EnvironmentDto>("data");

            await _accessControl.CheckCurrentUserCanModifyAsync(id);

            // Skipped when no permissions are sent, because there are no group ids to check.
            if (!data.UserGroupPermissions.IsNullOrEmpty())
            {
                _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());
            }

            // EditAsync selects the environment by id and applies the callback. Display name, work
            // directory and credential id are set from the input on every update.
            return await _environments.EditAsync(
                x => x.Id == id,
                env =>
                {
                    env.SetDisplayName(data.DisplayName);
                    env.SetWorkDirectory(data.WorkDirectory);
                    env.WithDatabaseCredentialId(data.DatabaseCredentialId);
                    // Custom entries are cleared before being re-added, so an update replaces the
                    // whole set: sending {a:1} over stored {a:1,b:2} leaves only a.
                    env.ClearCustom();

                    if (!data.Custom.IsNullOrEmpty())
                    {
                        data.Custom.ToList().ForEach(x => env.AddCustom(x.Key, x.Value));
                    }

                    // When the permission list is null or empty, stored permissions are left
                    // untouched, unlike custom entries, which are always replaced.
                    if (!data.UserGroupPermissions.IsNullOrEmpty())
                    {
                        var toKeepUserGroups = data.UserGroupPermissions.Select(x => x.UserGroupId);

                        // Drops stored groups absent from the input. For example, stored groups 1,
                        // 2 and 3 with input 2 and 4 remove 1 and 3. The loop below then updates 2
                        // and adds 4.
                        env.RemoveUserGroupPermissions(x => !toKeepUserGroups.Contains(x.UserGroupId));

                        foreach (var item in data.UserGroupPermissions)
                        {
                            env.AddOrUpdateUserGroupPermissions(item.UserGroupId, e =>
                            {
                                e.CanDelete = item.CanDelete;
                                e.CanManagePermissions = item.CanManagePermissions;
                                e.CanModify = item.CanModify;
                            });
                        }
                    }
                });

        }

        /// <summary>
        /// Runs synchronously and returns the entity built by the manager.
        /// </summary>
        private object CreateEnvironment(IResolveFieldContext<object> context)
        {
            var data = context.GetArgument<EnvironmentDto>("data");
            // Checks access to every listed group before any entity is built.
            _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());

            return _environments.Create(_ =>
            {
                _.SetDisplayName(data.DisplayName);
                _.SetWorkDirectory(data.WorkDirectory);
                _.WithDatabaseCredentialId(data.DatabaseCredentialId);

                if (!data.Custom.IsNullOrEmpty())
                {
                    data.Custom.ToList().ForEach(x => _.AddCustom(x.Key, x.Value));
                }

                if (!data.UserGroupPermissions.IsNullOrEmpty())
                {
                    data.UserGroupPermissions.ToList()
                        .ForEach(x => _.AddOrUpdateUserGroupPermissions(x.UserGroupId, group =>
                        {
                            group.CanDelete = x.CanDelete;
                            group.CanManagePermissions = x.CanManagePermissions;
                            group.CanModify = x.CanModify;
                        }));
                }
            });
        }
    }
}
