/*
 * Defines GraphQL queries over users and user groups: one user by id, users filtered by display
 * name and paged, and a group whose id appears in the Hid values of every group picked by id or
 * name. The static constructor builds the shared displayName argument, the private constructor
 * registers the fields, and the public constructor chains to it before storing the authorizer and
 * the lazily resolved repositories. The users and usersPublic queries run the same lookup and
 * differ only in the graph type that shapes each user.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Host.Services.Helpers;
using static AlraLio.Providers.GraphQL.Types.PaginationHelpers;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Identity
{
    public class IdentityModuleQuery : ObjectGraphType
    {
        private readonly IAuthorizer _authorizer;
        /// <summary>
        /// Lazy, so each repository is created on first Value access rather than when this
        /// singleton is built.
        /// </summary>
        private readonly Lazy<IRepository<User>> _users;
        private readonly Lazy<IRepository<UserGroup>> _userGroups;
        private const string _displayNameArgumentName = "displayName";
        private static QueryArgument<StringGraphType> _displayNameArgument;

        protected const string DISPLAY_NAME_IN = "displayNameIn";
        protected const string ID_IN = "idIn";

        public IdentityModuleQuery(
            IAuthorizer authorizer,
            Lazy<IRepository<User>> users,
            Lazy<IRepository<UserGroup>> userGroups) : this()
        {
            _authorizer = authorizer ?? throw new ArgumentNullException(nameof(authorizer));
            _users = users ?? throw new ArgumentNullException(nameof(users));
            _userGroups = userGroups ?? throw new ArgumentNullException(nameof(userGroups));
        }

        private IdentityModuleQuery()
        {
            Field<UserType>("user",
                "Pega um usuário do sistema pelo seu identificador",
                new QueryArguments(
                    new QueryArgument<NonNullGraphType<IdGraphType>> { Name = "id" }),
                GetUserById);

            Field<PaginationResultType<UserType>>("users",
                "Pega todos usuários do sistema",
                new QueryArguments(_displayNameArgument,
                QueryArgs.PAGE,
                QueryArgs.PAGESIZE),
                GetAllUsers);

            Field<PaginationResultType<PublicUserType>>("usersPublic",
                "Pega todos usuário do sistema em uma visão publica",
                new QueryArguments(
                    _displayNameArgument,
                    QueryArgs.PAGE,
                    QueryArgs.PAGESIZE),
                GetAllUsersPublic);

            Field<UserGroupWithoutParentType>()
                .Name("userGroupsCommonParent")
                .Argument<ListGraphType<IntGraphType>>(ID_IN,
                    "Grupos de identificadores especificados")
                .Argument<ListGraphType<StringGraphType>>(DISPLAY_NAME_IN,
                    "Grupos de nomes especificados")
                .Resolve(GetUserGroupInCommonParent);
        }

        /// <summary>
        /// Merges ids given directly with ids of groups whose display name matches, ignoring case,
        /// then keeps only the Hid values found in every selected group and loads the group with
        /// the last one. Example: groups with Hid values [1,4,9] and [1,4,12] leave [1,4], so group
        /// 4 is returned.
        /// </summary>
        private object GetUserGroupInCommonParent(IResolveFieldContext<object> context)
        {
            var idIn = context.GetArgument<long[]>(ID_IN);
            var displayNameIn = context.GetArgument<string[]>(DISPLAY_NAME_IN);

            // A missing or empty idIn becomes an empty array so the Union and Contains below can
            // work on it.
            if (idIn.IsNullOrEmpty())
            {
                idIn = Array.Empty<long>();
            }

            if (!displayNameIn.IsNullOrEmpty())
            {
                // Requested names and stored names are both lowercased before being compared.
                displayNameIn = displayNameIn
                                .Select(x => x.ToLower())
                                .ToArray();

                var permissionsRsIn = _userGroups.Value.Find(x => displayNameIn.Contains(x.DisplayName.ToLower()))
                                                 .Select(x => x.Id)
                                                 .ToArray();
                // Union drops ids given both directly and by name.
                idIn = idIn.Union(permissionsRsIn)
                           .ToArray();
            }

            var groups = _userGroups.Value.Find(x => idIn.Contains(x.Id)).ToList();
            // Starts from every distinct Hid value of all groups; Distinct and Where keep
            // first-seen order, so the survivors follow the first group's Hid order.
            var hids = groups.SelectMany(x => x.Hid.Ids.Values)
                                     .Distinct()
                                     .ToList();

            foreach (var group in groups)
            {
                // Each pass narrows hids to values also in this group's Hid, leaving the
                // intersection across all groups.
                hids = hids.Where(x => group.Hid.Ids.Values.Contains(x))
                                .ToList();
            }

            // With no matching groups hids is empty, and LastOrDefault passes the element type's
            // default to Find.
            return _userGroups.Value.Find(hids.LastOrDefault());
        }

        private PaginationResult GetAllUsers(IResolveFieldContext<object> context)
        {
            return GetAllUsersInternal(context);
        }

        private PaginationResult GetAllUsersPublic(IResolveFieldContext<object> context)
        {
            return GetAllUsersInternal(context);
        }

        /// <summary>
        /// An absent or empty displayName leaves the whole store; otherwise only users whose
        /// DisplayName contains it are kept, and paging is left to GetPaginationResult with the
        /// same context.
        /// </summary>
        private PaginationResult GetAllUsersInternal(IResolveFieldContext<object> context)
        {
            string displayName = context.GetArgument<string>(_displayNameArgumentName);
            var storeResult = _users.Value.Store;

            if (!string.IsNullOrEmpty(displayName))
            {
                storeResult = storeResult.Where(x =>
                    x.DisplayName.Contains(displayName));
            }

            return context.GetPaginationResult(storeResult);
        }

        private User GetUserById(IResolveFieldContext<object> arg)
        {
            var resultId = arg.GetArgument<long>("id");
            return _users.Value.Find(resultId);
        }

        /// <summary>
        /// Runs before any instance constructor, so _displayNameArgument exists when the private
        /// constructor passes it to two fields.
        /// </summary>
        static IdentityModuleQuery()
        {
            _displayNameArgument = new QueryArgument<StringGraphType>
            {
                Name = _displayNameArgumentName
            };
        }


    }
}
