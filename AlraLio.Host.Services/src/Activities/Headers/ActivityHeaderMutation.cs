/*
 * Exposes GraphQL mutations on one activity header, whose source value is the header's id, so
 * every resolver works from that id. The update, delete and setDisplayName resolvers each call the
 * activity access control for the current user before any change is made. Edits run inside the
 * manager's EditAsync callback, while deletion goes straight to the manager's repository. The
 * update resolver syncs the header's resources and user group permissions to the lists sent, and
 * the resources field hands the same id on to a nested mutation type.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Dtos.Activities.Headers;

namespace AlraLio.Host.Services.Activities.Headers
{
    /// <summary>
    /// The graph source is a long, the id of the header being mutated, which each resolver reads as
    /// context.Source.
    /// </summary>
    class ActivityHeaderMutation : ObjectGraphType<long>
    {
        private readonly IActivityAccessControl _accessControl;
        private readonly IAuthContextAccessor _authAccessor;
        private readonly Core.Domain.Services.IManager<ActivityHeader, ActivityHeaderBuilder> _manager;

        /// <summary>
        /// Chains to the parameterless constructor with this() so the fields get registered, then
        /// stores the services that the resolvers, bound as instance methods, read when a request
        /// runs.
        /// </summary>
        public ActivityHeaderMutation(IActivityAccessControl accessControl, 
            IAuthContextAccessor authAccessor,
            Core.Domain.Services.IManager<ActivityHeader, ActivityHeaderBuilder> manager) : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public ActivityHeaderMutation()
        {
            Field<Types.ActivityHeaderType, ActivityHeader>()
                .Name("update")
                .Description("Atualiza as informações de um cabecalho")
                .Argument<Inputs.ActivityHeaderInput>("data", "Informações do cabecalho a serem editadas")
                .ResolveAsync(UpdateActivityHeaderAsync);
            Field<IdGraphType, long>()
                .Name("delete")
                .Description("Apaga o cabecalho")
                .ResolveAsync(DeleteActivityHeaderAsync);
            Field<StringGraphType, string>()
                .Name("setDisplayName")
                .Description("Altera o nome de exibição do cabecalho")
                .Argument<NonNullGraphType<StringGraphType>>("value", "novo nome de exibição")
                .ResolveAsync(SetDisplayNameAsync);
            // Resolves to ctx.Source, so the nested resources mutation receives the same header id
            // as its own source.
            Field<Collections.ActivityHeaderResourcesMutation>()
                .Name("resources")
                .Description("Alterações nos recursos da atividade")
                .Resolve(ctx => ctx.Source);
        }

        /// <summary>
        /// Checks modify rights, applies the value inside EditAsync and returns the argument as
        /// sent, not a value read back from the header.
        /// </summary>
        private async Task<string> SetDisplayNameAsync(IResolveFieldContext<long> context)
        {
            await _accessControl.CheckCurrentUserCanModifyAsync(context.Source);

            var value = context.GetArgument<string>("value");
            await _manager.EditAsync(context.Source, header => 
            {
                header.SetDisplayName(value);
            });
            return value;
        }

        /// <summary>
        /// Needs delete rights rather than modify rights; removes the header by id through the
        /// repository without loading it here, and echoes the id back as the result.
        /// </summary>
        private async Task<long> DeleteActivityHeaderAsync(IResolveFieldContext<long> context)
        {
            await _accessControl.CheckCurrentUserCanDeleteAsync(context.Source);

            _manager.Repository.Remove(context.Source);

            return context.Source;
        }

        private async Task<ActivityHeader> UpdateActivityHeaderAsync(IResolveFieldContext<long> context)
        {
            var data = context.GetArgument<ActivityHeaderDto>("data");
            // Ids of every group named in the permission list, or an empty array when the list is
            // null; for example, groups 3 and 5 sent give [3, 5].
            var userGroupIds = data.UserGroupPermissions?.Select(x => x.UserGroupId).ToArray() ?? Array.Empty<long>();

            await _accessControl.CheckCurrentUserCanModifyAsync(context.Source);
            // Asked only when a permission list is sent, the one case that needs it.
            var canManagePermissions = data.UserGroupPermissions != null
                && await _accessControl.UserCanManagePermissionsAsync(_authAccessor.Context.CurrentUser, context.Source);

            // Every group id sent goes through this check before EditAsync, whether or not
            // canManagePermissions lets the list be applied.
            _authAccessor.Context.CheckUserGroupAccess(userGroupIds);

            // All edits happen in one EditAsync callback, and its result is returned as the
            // updated header.
            return await _manager.EditAsync(context.Source, header =>
            {
                // DisplayName is set on every update, passing the input value to SetDisplayName as
                // it came.
                header.SetDisplayName(data.DisplayName);

                // A null list leaves resources untouched; an empty list removes all of them, since
                // no name is kept.
                if (data.CustomResources != null)
                {
                    // Lazy query over the input; Contains walks it again for each resource tested.
                    var toKeepNames = data.CustomResources.Select(x => x.Name);
                    // Matching is by Name. Example: the header holds A and B and the input sends B
                    // and C, so A is removed, B is updated in place and C is added.
                    header.RemoveResources(x => !toKeepNames.Contains(x.Name));
                    foreach (var item in data.CustomResources)
                    {
                        header.AddOrUpdateResource(item.Name, res =>
                        {
                            res.Description = item.Description;
                            res.DisplayName = item.DisplayName;
                            res.Name = item.Name;
                            // The member list is rebuilt from the input on each update, copying
                            // only Description and Signature, so members not sent are dropped.
                            res.Members = item.Members.Select(x => new Domain.Activities.ValueObjects.ActivityResourceMember
                            {
                                Description = x.Description,
                                Signature = x.Signature,
                            }).ToList();
                        });
                    }
                }

                // Same rule as resources, keyed by user group id: null keeps the current
                // permissions, empty removes all of them. Only a caller who may manage the
                // permissions changes them.
                if (canManagePermissions && data.UserGroupPermissions != null)
                {
                    // Example: groups 1 and 2 hold permissions and the input sends 2 and 3, so
                    // group 1's entry is removed, group 2's flags are overwritten and group 3 gets
                    // a new entry.
                    var toKeepUserGroups = data.UserGroupPermissions.Select(x => x.UserGroupId);
                    header.RemoveUserGroupPermissions(x => !toKeepUserGroups.Contains(x.UserGroupId));
                    foreach (var item in data.UserGroupPermissions)
                    {
                        // All five flags are copied from the input item, replacing the stored
                        // ones.
                        header.AddOrUpdateUserGroupPermissions(item.UserGroupId, e =>
                        {
                            e.CanClone = item.CanClone;
                            e.CanDuplicate = item.CanDuplicate;
                            e.CanDelete = item.CanDelete;
                            e.CanManagePermissions = item.CanManagePermissions;
                            e.CanModify = item.CanModify;
                        });
                    }
                }
            });
        }
    }
}
