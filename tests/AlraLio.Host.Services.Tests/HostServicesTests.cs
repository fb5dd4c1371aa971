/*
 * Tests for the Host services, run against a real service container that has a fresh SQLite file
 * per container. The first test resolves the Cypress activity handler inside one scope, creates an
 * activity from a DTO, saves the unit of work, and checks that each DTO field and enum reaches the
 * domain entity. The second gives QualityDashboardManager a fixed cache of last executions and
 * checks that it filters by result status. The theory checks GraphProjectImportSchemaValidator
 * against ids and display names on a root project and its sub project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Core;
using AlraLio.Host.Services.All;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Rest.Import.Exceptions;
using AlraLio.Host.Services.Rest.Import.Services;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.Caching;
using AlraLio.Providers.EfCore.SQLite;
using Xunit;

namespace AlraLio.Host.Services.Tests
{
    public class HostServicesTests
    {
        /// <summary>Signs the seeded root user in, as the Host's JWT resolver would.</summary>
        private class RootUserResolver : ICurrentUserResolver
        {
            private readonly IRepository<User> _users;
            public RootUserResolver(IRepository<User> users) => _users = users;
            /// <summary>
            /// Looks the user up through the repository of the scope that resolves this class, so
            /// the lookup uses that scope's database context.
            /// </summary>
            public User GetCurrentUser() => _users.Find(RootUser.Id);
        }

        /// <summary>
        /// The database file name carries a new GUID in "N" form, 32 hex digits with no hyphens, so
        /// each call gets its own database and tests share no rows.
        /// </summary>
        private static ServiceProvider Start() =>
            new ServiceCollection()
                .AddScoped<ICurrentUserResolver, RootUserResolver>()
                .AddHostCore()
                .AddHostServicesAll()
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite")}")
                .AddAspNetCoreProvider()
                .AddCachingProvider()
                .BuildServiceProvider();

        [Fact]
        public void CypressHandler_BuildsTheActivityFromItsDto()
        {
            using var services = Start();
            // The repository, unit of work and handler resolved below come from this one scope, so
            // SaveChanges commits what the handler added.
            using var scope = services.CreateScope();
            // Gives the accessor a context whose RequestServices is this scope, so any service
            // that reaches other services through the current HTTP context gets this same scope.
            scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            var handler = scope.ServiceProvider.GetRequiredService<IActivityHandler<CypressActivity, CypressActivityDto>>();

            var activity = handler.Create(new CypressActivityDto
            {
                Header = new ActivityHeaderDto
                {
                    DisplayName = "e2e",
                    UserGroupPermissions = new List<ActivityUserGroupPermissionsDto> { new ActivityUserGroupPermissionsDto { UserGroupId = AllUserGroup.Id, CanManagePermissions = true } }
                },
                Version = "1.0",
                Description = "suite",
                RepositorySource = RepositorySourceDto.Local,
                LocalPath = "/tmp/suite",
                Parameters = new CypressParametersDto { Headed = true, Browser = WebBrowserDto.Firefox, SpecFiles = new List<string> { "a.cy.js" } },
                EnvironmentParams = new List<CypressEnvironmentParamDto> { new CypressEnvironmentParamDto { Key = "baseUrl", Value = "http://app" } }
            });
            // The activity is committed before the asserts, but they read the instance that Create
            // returned, not a copy reloaded from the database.
            scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();

            // Local in RepositorySourceDto must map to RepositorySource.Local, and Firefox in
            // WebBrowserDto must map to WebBrowserEnum.Firefox.
            Assert.Equal(RepositorySource.Local, activity.RepositorySource);
            Assert.Equal("/tmp/suite", activity.LocalPath);
            Assert.True(activity.Parameters.Headed);
            Assert.Equal(WebBrowserEnum.Firefox, activity.Parameters.Browser);
            Assert.Equal("a.cy.js", activity.Parameters.SpecFiles.Single());
            // Single also checks that exactly one environment parameter was stored.
            Assert.Equal(("baseUrl", "http://app"), activity.EnvironmentParams.Select(x => (x.Key, x.Value)).Single());
        }

        /// <summary>The dashboard cache holding the given last executions of every project.</summary>
        private class LastExecutions : IQualityDashboardMemoryCache
        {
            private readonly GraphProjectExecution[] _executions;
            public LastExecutions(params GraphProjectExecution[] executions) => _executions = executions;
            /// <summary>
            /// Ignores the version and groups and returns every execution given, so any filtering
            /// seen in the test comes from the manager.
            /// </summary>
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn) => _executions;
            /// <summary>
            /// These members throw, so a call to any of them fails the test, which shows this path
            /// calls only the overload above.
            /// </summary>
            public void Load() => throw new NotSupportedException();
            public void CreateOrUpdateGraphProjectExecution(PlaybackLog playbackLog) => throw new NotSupportedException();
            public void AddGraphProjectIdToMemoryCache(long id) => throw new NotSupportedException();
            public void UpdateGraphProjectInfoInMemoryCache(long id) => throw new NotSupportedException();
            public void RemoveGraphProjectFromMemoryCache(long id) => throw new NotSupportedException();
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version) => throw new NotSupportedException();
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn, string graphProjectName, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn) => throw new NotSupportedException();
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(IEnumerable<long> graphProjectsIds) => throw new NotSupportedException();
        }

        [Fact]
        public void QualityDashboardDetailed_ListsEveryRequestedStatus_NotExecutedWithTheExecutedOnes()
        {
            var groups = new long[] { AllUserGroup.Id };
            // Three projects: 1 never ran, 2 succeeded and 3 failed.
            var cache = new LastExecutions(
                new NotExecutedGraphProject(1, "login", "12.1", groups),
                new ExecutedGraphProject(2, "cadastro", "12.1", groups, 20, DateTime.UtcNow, PlaybackLogResultFlag.Success),
                new ExecutedGraphProject(3, "folha", "12.1", groups, 30, DateTime.UtcNow, PlaybackLogResultFlag.Failed));
            using var services = Start();
            using var scope = services.CreateScope();
            // The fixed cache is passed explicitly and takes the place of the registered one;
            // every other constructor argument comes from the scope.
            var manager = ActivatorUtilities.CreateInstance<AlraLio.Host.Services.QualityDashboardManager>(scope.ServiceProvider, (IQualityDashboardMemoryCache)cache);

            // With no name filter and NotExecuted plus Success requested, projects 1 and 2 should
            // come back and the failed project 3 should not.
            var detailed = manager.GetQualityDashboardDetailed("12.1", groups, null,
                new[] { GraphProjectExecutionResultFlag.NotExecuted, GraphProjectExecutionResultFlag.Success });

            // Sorting first means the order of the manager's results does not matter.
            Assert.Equal(new long[] { 1, 2 }, detailed.Select(x => x.GraphProjectId).OrderBy(x => x));
        }

        private static ExportProjectOutput Project(long id, string displayName) =>
            new ExportProjectOutput { Project = new GraphProjectActivityDto { Id = id, Header = new ActivityHeaderDto { DisplayName = displayName } } };

        /// <summary>
        /// Only the first row is valid: a root id of 0, a whitespace-only name and a sub project id
        /// of -1 must each be rejected.
        /// </summary>
        [Theory]
        [InlineData(1, "main", 2, true)]
        [InlineData(0, "main", 2, false)]
        [InlineData(1, " ", 2, false)]
        [InlineData(1, "main", -1, false)]
        public void ImportSchema_NeedsAPositiveIdAndADisplayNameOnEveryProject(long id, string name, long subId, bool valid)
        {
            var root = Project(id, name);
            // The sub project's name is always "sub", so its id is the only thing the rows vary on
            // the sub project.
            root.SubProjects.Add(Project(subId, "sub"));
            var exports = new[] { new ExportResultDto { ExportedProject = root } };
            var validator = new GraphProjectImportSchemaValidator();

            // A valid row passes as long as ValidateSchema returns without throwing.
            if (valid)
                validator.ValidateSchema(exports);
            else
                Assert.Throws<InvalidImportSchemaException>(() => validator.ValidateSchema(exports));
        }
    }
}
