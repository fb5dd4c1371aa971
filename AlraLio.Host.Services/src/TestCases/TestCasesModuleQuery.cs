/*
 * Exposes two GraphQL query fields over test cases on an IAuthContext source, both drawing test
 * cases from the permission rows that the access control returns for the current user. testCase
 * looks one up by id. testCaseList builds a de-duplicated IQueryable and hands it, with the field
 * context, to PaginationHelpers. Its resolver first forces a default orderBy, then narrows
 * permission rows by user group, projects them to test cases, and applies the name, activity
 * header and version filters in that order.
 */
using GraphQL;
using GraphQL.Execution;
using GraphQL.Resolvers;
using GraphQL.Types;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.TestCases.Types;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.TestCases
{
    internal class TestCasesModuleQuery : ObjectGraphType<IAuthContext>
    {
        /// <summary>
        /// Root of both resolvers' queries; assigned only by the public constructor.
        /// </summary>
        private readonly IEntityAccessControl<TestCase, TestCaseUserGroupPermissions> _accessControl;

        /// <summary>
        /// Chains to the private constructor, so fields are registered before _accessControl is
        /// set; the resolvers only read it when a query runs.
        /// </summary>
        public TestCasesModuleQuery(IEntityAccessControl<TestCase, TestCaseUserGroupPermissions> accessControl) : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
        }

        private TestCasesModuleQuery() : base()
        {
            // The id argument is non-null, so a request without it fails validation before the
            // resolver runs.
            Field<TestCaseType, TestCase>("testCase")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do caso de teste")
                .ResolveAsync(GetTestCaseByIdAsync);

            Field<PaginationResultType<TestCaseType>, PaginationResult>("testCaseList")
                .AddPaginationArguments()
                .AddOrderByArgumentWithDefaultValues("-Id")
                .Argument<StringGraphType>("name", "Filtro pelo nome")
                .Argument<ListGraphType<IdGraphType>>("activityHeaderIdIn", "Filtro por lista de projetos de teste")
                .Argument<ListGraphType<IdGraphType>>("userGroupIdIn", "Filtro por lista de grupos compartilhados")
                .Argument<ListGraphType<StringGraphType>>("versionIn", "Filtro por lista de versões")
                .ResolveAsync(GetAllUserTestCasesAsync);
        }

        /// <summary>
        /// If orderBy is missing, null or empty, removes any existing entry and adds a literal
        /// ["-Id"], so pagination always gets an ordering; for example orderBy: [] becomes ["-Id"].
        /// The Remove keeps Add from failing on a key that is already present with an empty value.
        /// </summary>
        private static void AddOrderByArgumentIfNecessary(IResolveFieldContext<IAuthContext> arg)
        {
            if (arg.GetArgument<string[]>("orderBy", default).IsNullOrEmpty())
            {
                arg.Arguments.Remove("orderBy");
                arg.Arguments.Add("orderBy", new ArgumentValue(new[] { $"-" + nameof(TestCase.Id) }, ArgumentSource.Literal));
            }
        }

        /// <summary>
        /// With a non-empty userGroupIdIn, keeps only permission rows whose UserGroupId is listed;
        /// otherwise all rows stay. Filtering before projection means a test case shared with
        /// several groups still appears if any one of them matches.
        /// </summary>
        private static IQueryable<TestCaseUserGroupPermissions> AddUserGroupFilterIfNecessary(
            IResolveFieldContext<IAuthContext> arg,
            IQueryable<TestCaseUserGroupPermissions> permissionQuery)
        {
            var userGroupIdIn = arg.GetArgument<long[]>("userGroupIdIn", default);
            if (!userGroupIdIn.IsNullOrEmpty())
            {
                permissionQuery = permissionQuery.Where(x => userGroupIdIn.Contains(x.UserGroupId));
            }

            return permissionQuery;
        }

        /// <summary>
        /// A null or empty name skips filtering; otherwise LIKE with %name% matches substrings, so
        /// "login" matches "User login flow".
        /// </summary>
        private static IQueryable<TestCase> AddNameFilterIdNecessary(IQueryable<TestCase> query, string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                query = query.Where(x => EF.Functions.Like(x.Name, $"%{name}%"));
            }
            return query;
        }

        /// <summary>
        /// Test cases without an activity header are dropped by the null check before the Contains
        /// test.
        /// </summary>
        private static IQueryable<TestCase> AddActivityHeaderFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<TestCase> query)
        {
            var activityHeaderIdIn = arg.GetArgument<long?[]>("activityHeaderIdIn", default);
            if (!activityHeaderIdIn.IsNullOrEmpty())
            {
                query = query
                    .Where(x => x.ActivityHeaderId != null)
                    .Where(x => activityHeaderIdIn.Contains(x.ActivityHeaderId));
            }
            return query;
        }

        /// <summary>
        /// Keeps test cases whose activity header has any version listed in versionIn; for example
        /// ["1.0"] keeps a case whose header has versions "1.0" and "2.0". Cases without a header
        /// are dropped.
        /// </summary>
        private static IQueryable<TestCase> AddVersionFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<TestCase> query)
        {
            var versionIn = arg.GetArgument<IEnumerable<string>>("versionIn", default);
            if (!versionIn.IsNullOrEmpty())
            {
                query = query
                    .Where(x => x.ActivityHeaderId != null)
                    .Where(x => x.ActivityHeader.Versions.Any(a => versionIn.Contains(a.Version)));
            }
            return query;
        }
        private Task<PaginationResult> GetAllUserTestCasesAsync(IResolveFieldContext<IAuthContext> arg)
        {
            // Must run before GetPaginationResult reads the arguments.
            AddOrderByArgumentIfNecessary(arg);

            // arg.Source is the IAuthContext this type is declared on; its CurrentUser scopes the
            // permission rows.
            var permissionQuery = _accessControl.GetAllPermissionsQuery(arg.Source.CurrentUser);

            permissionQuery = AddUserGroupFilterIfNecessary(arg, permissionQuery);
            // Distinct collapses a test case reached through several permission rows into one
            // result.
            var query = permissionQuery
                .Select(x => x.TestCase)
                .OrderByDescending(x => x.Id)
                .Distinct();

            // Null when the argument is absent, which skips the name filter.
            var name = arg.GetArgument<string>("name", default);
            query = AddNameFilterIdNecessary(query, name);

            query = AddActivityHeaderFilterIfNecessary(arg, query);

            query = AddVersionFilterIfNecessary(arg, query);

            // The result is computed synchronously and wrapped with Task.FromResult.
            return Task.FromResult(PaginationHelpers.GetPaginationResult(arg, query));
        }

        /// <summary>
        /// Reads the required id and delegates with the current user from the auth context.
        /// </summary>
        private Task<TestCase> GetTestCaseByIdAsync(IResolveFieldContext<IAuthContext> arg)
        {
            var id = arg.GetArgument<long>("id", default);

            return GetTestCaseByIdAsync(id, arg.Source.CurrentUser);
        }

        /// <summary>
        /// Returns the test case of the first matching permission row for this user, or null when
        /// none exists, so an inaccessible id and a nonexistent id look the same to the client.
        /// </summary>
        private Task<TestCase> GetTestCaseByIdAsync(long id, Domain.Identity.Entities.User currentUser)
        {
            return _accessControl
                .GetAllPermissionsQuery(currentUser)
                .Where(x => x.TestCaseId == id)
                .Select(x => x.TestCase)
                .FirstOrDefaultAsync();
        }
    }
}
