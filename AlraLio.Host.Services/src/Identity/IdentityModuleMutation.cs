/*
 * Defines the GraphQL mutations that create, update and delete user groups. The private
 * constructor registers the three fields, and the public constructor chains to it before storing
 * its dependencies; the resolvers only read those dependencies when a request runs, so they are
 * set by then. Each resolver takes the current user from the auth context and asks the group
 * access manager to check that user's rights on the target or parent group before calling the
 * UserGroup manager or its repository. Create and edit describe the group through a
 * UserGroupBuilder callback.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Host.Services.Identity.Inputs;
using AlraLio.Host.Services.Identity.Types;

namespace AlraLio.Host.Services.Identity
{
    public class IdentityModuleMutation : ObjectGraphType
    {
        private readonly IAuthContextAccessor _auth;
        private readonly IUserGroupAccessManager _groupAc;
        private readonly IManager<UserGroup, UserGroupBuilder> _userGroups;

        private IdentityModuleMutation()
        {
            Field<UserGroupType>("createUserGroup",
                  "Criar um grupo de usuários",
                new QueryArguments(new QueryArgument<NonNullGraphType<CreateUserGroupInput>> { Name = "data" }),
                CreateUserGroup);

            FieldAsync<UserGroupType>("updateUserGroup",
                  "Atualizar um grupo de usuários",
                new QueryArguments(
                    new QueryArgument<IdGraphType> { Name = "id" },
                    new QueryArgument<NonNullGraphType<UpdateUserGroupInput>> { Name = "data" }),
                EditUserGroup);
            Field<BooleanGraphType>("deleteUserGroup",
                   "Apagar um grupo de usuários",
                 new QueryArguments(new QueryArgument<IdGraphType> { Name = "id" }),
                 DeleteUserGroup);
        }

        public IdentityModuleMutation(
            IAuthContextAccessor auth,
            IUserGroupAccessManager groupAc,
            IManager<UserGroup, UserGroupBuilder> userGroups) : this()
        {
            _auth = auth ?? throw new ArgumentNullException(nameof(auth));
            _groupAc = groupAc ?? throw new ArgumentNullException(nameof(groupAc));
            _userGroups = userGroups
                          ?? throw new ArgumentNullException(nameof(userGroups));
        }

        private object DeleteUserGroup(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");

            // Id 1 is rejected before any access check or repository call, with an ExecutionError
            // naming AllUserGroup's display name.
            if (id == 1)
            {
                throw new ExecutionError(
                    $"O Grupo {AllUserGroup.UntrackedValue.DisplayName} é restrito e não pode ser apagado.");
            }

            // The edit check comes before Remove, so the repository is reached only after the
            // access manager has seen this user and id.
            _groupAc.CheckUserCanEdit(_auth.Context.CurrentUser, id);

            _userGroups.Repository.Remove(id);
            // True is returned whenever Remove returns without throwing.
            return true;
        }

        /// <summary>
        /// Checks edit rights, then edits the group whose Id matches through the manager's
        /// EditAsync, applying the DTO in the builder callback, and returns what EditAsync yields.
        /// </summary>
        private async Task<object> EditUserGroup(IResolveFieldContext<object> context)
        {
            var id = context.GetArgument<long>("id");
            var data = context.GetArgument<HostApi.Identity.UpdateUserGroupDto>("data");

            _groupAc.CheckUserCanEdit(_auth.Context.CurrentUser, id);

            return await _userGroups.EditAsync(x => x.Id == id,
                           _ =>
                           {
                               // Description, display name and mail addresses are passed on every
                               // edit, whatever the DTO holds, unlike the member lists below,
                               // which are skipped when null or empty.
                               _.WithDescription(data.Description)
                                .WithDisplayName(data.DisplayName)
                                .WithMailAddresses(data.MailAddresses);

                               // Each add-or-update entry becomes one builder call with its Roles
                               // cast to UserGroupMemberRoles; these calls are made before
                               // RemoveMember.
                               if (!data.AddOrUpdateMembers.IsNullOrEmpty())
                               {
                                   foreach (var member in data.AddOrUpdateMembers)
                                   {
                                       _.WithAddOrUpdateMembership(member.UserId,
                                                                   (UserGroupMemberRoles)member.Roles);
                                   }
                               }

                               if (!data.RemoveMembers.IsNullOrEmpty())
                               {
                                   // All removed user ids go to RemoveMember together in a single
                                   // call as one array.
                                   _.RemoveMember(data.RemoveMembers
                                                      .Select(userId => userId)
                                                      .ToArray());
                               }
                           })
                       .ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a group under the given parent after checking that the current user may add a
        /// child there; the creator is always added as an Administrator member.
        /// </summary>
        private UserGroup CreateUserGroup(
            IResolveFieldContext<object> context)
        {
            var data = context.GetArgument<HostApi.Identity.CreateUserGroupDto>("data");

            // With 0 mapped to 1, both the access check and WithParentId see parent 1.
            if (data.ParentId == 0)
            {
                // 0 = autodetect root parent
                data.ParentId = 1; // root 
            }
            _groupAc.CheckUserCanCreateChild(_auth.Context.CurrentUser, data.ParentId);

            return _userGroups.Create(_ =>
            {
                _.WithDescription(data.Description)
                 .WithDisplayName(data.DisplayName)
                 .WithParentId(data.ParentId)
                 .WithMailAddresses(data.MailAddresses);

                // Entries for the current user are skipped here so the creator is added once,
                // below, as Administrator. Example: members for users 5 and 7 sent by user 7 give
                // AddMember(5, its roles), then AddMember(7, Administrator).
                if (!data.Members.IsNullOrEmpty())
                {
                    data.Members.ToList().ForEach(x =>
                    {
                        if (x.UserId != _auth.Context.CurrentUser.Id)
                        {
                            _.AddMember(x.UserId, (UserGroupMemberRoles)x.Roles);
                        }
                    });
                }
                _.AddMember(_auth.Context.CurrentUser.Id,
                            UserGroupMemberRoles.Administrator);
            });
        }
    }
}
