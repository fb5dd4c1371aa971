/*
 * Exposes the GraphQL mutations that create, update and delete servers. Each resolver reads its
 * arguments from the field context and checks the caller's rights through the access control or
 * auth context. It then hands the change to the server manager, or to its repository for deletion.
 * The parameterless constructor only registers the fields. The injecting constructor chains to it
 * first and then stores the services those resolvers read when a request runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Servers.Builders;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Host.Services.Servers.Inputs;
using AlraLio.Host.Services.Servers.Types;
using AlraLio.HostApi.Servers;

namespace AlraLio.Host.Services.Servers
{
    internal class ServersModuleMutation : ObjectGraphType
    {
        private readonly IManager<Server, ServerBuilder> _manager;
        private readonly IEntityAccessControl<Server> _accessControl;
        private readonly IAuthContextAccessor _authAccessor;

        /// <summary>
        /// Chaining to this() registers the fields before the services are stored; the resolvers
        /// read these fields only when a request runs, so they are set by then.
        /// </summary>
        public ServersModuleMutation(IManager<Server, ServerBuilder> manager, IEntityAccessControl<Server> accessControl, IAuthContextAccessor authAccessor)
            : this()
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
        }

        public ServersModuleMutation()
        {
            Field<ServerType>("createServer")
                .Argument<NonNullGraphType<ServerInput>>("data", "Objeto de criação do servidor")
                .Resolve(CreateServer);

            FieldAsync<ServerType>("updateServer",
                arguments: new QueryArguments
                {
                    new QueryArgument<NonNullGraphType<IdGraphType>>
                    {
                        Name = "id",
                    },
                    new QueryArgument<NonNullGraphType<ServerInput>>
                    {
                        Name = "data",
                    }
                },
                resolve: UpdateServerAsync);

            FieldAsync<BooleanGraphType>("deleteServer",
                arguments: new QueryArguments
                {
                    new QueryArgument<NonNullGraphType<IdGraphType>>
                    {
                        Name = "id",
                    }
                },
                resolve: DeleteServerAsync);
        }

        /// <summary>
        /// Returns true once removal is requested; a user without delete rights gets an
        /// ExecutionError instead, so false is never returned.
        /// </summary>
        private async Task<object> DeleteServerAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");

            if (!await _accessControl.UserCanDeleteAsync(_authAccessor.Context.CurrentUser, id))
                throw new ExecutionError("Usuário sem permissão para excluir o servidor");

            _manager.Repository.Remove(id);

            return true;
        }

        /// <summary>
        /// Name and description are always set, but group permissions are rewritten only when the
        /// caller may manage them and sends a non-empty list; otherwise the existing permissions
        /// stay as they are.
        /// </summary>
        private async Task<object> UpdateServerAsync(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");
            var data = context.GetArgument<ServerDto>("data");

            // The modify check runs before any permission lookup or edit.
            await _accessControl.CheckCurrentUserCanModifyAsync(id);

            var canManagePermissions = await _accessControl.UserCanManagePermissionsAsync(_authAccessor.Context.CurrentUser, id);

            // The caller must have access to every group named in the input before permissions
            // are changed.
            if (canManagePermissions && !data.UserGroupPermissions.IsNullOrEmpty())
                _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());

            return await _manager.EditAsync(x => x.Id == id, builder =>
            {
                builder.SetName(data.Name);
                builder.SetDescription(data.Description);

                if (canManagePermissions && !data.UserGroupPermissions.IsNullOrEmpty())
                {
                    // Groups absent from the input are removed and each listed group is added or
                    // updated. For example, with existing groups 1, 2 and 3 and input 2 and 4,
                    // groups 1 and 3 go, group 2 gets the new flags and group 4 is added.
                    var toKeepUserGroups = data.UserGroupPermissions.Select(x => x.UserGroupId);

                    builder.RemoveUserGroupPermissions(x => !toKeepUserGroups.Contains(x.UserGroupId));

                    foreach (var item in data.UserGroupPermissions)
                    {
                        builder.AddOrUpdateUserGroupPermissions(item.UserGroupId, e =>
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
        /// Create checks only the caller's access to the listed groups, with no server-level right,
        /// before building; each entry's three flags are copied onto a group permission on the
        /// builder.
        /// </summary>
        private object CreateServer(IResolveFieldContext<object> context)
        {
            var data = context.GetArgument<ServerDto>("data");

            _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());

            return _manager.Create(builder =>
            {
                builder.SetName(data.Name);
                builder.SetDescription(data.Description);

                if (!data.UserGroupPermissions.IsNullOrEmpty())
                {
                    data.UserGroupPermissions.ToList().ForEach(x =>
                    {
                        builder.AddOrUpdateUserGroupPermissions(x.UserGroupId, group =>
                        {
                            group.CanDelete = x.CanDelete;
                            group.CanManagePermissions = x.CanManagePermissions;
                            group.CanModify = x.CanModify;
                        });
                    });
                }
            });
        }
    }
}
