using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Events;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Engine.Rdb;
using AlraLio.Providers.EfCore.SQLite;
using Xunit;

namespace AlraLio.Domain.Activities.Tests
{
    /// <summary>
    /// The Domain as the Host composes it (AlraLio.Domain over AlraLio.Providers.EfCore.SQLite SQLite on a temp file, its event handlers
    /// subscribed, the activities' shared resources synchronized), with the seeded root user signed
    /// in; one scope per request.
    /// </summary>
    internal sealed class DomainHost : IDisposable
    {
        private class RootUserResolver : ICurrentUserResolver
        {
            private readonly IRepository<User> _users;
            public RootUserResolver(IRepository<User> users) => _users = users;
            public User GetCurrentUser() => _users.Find(RootUser.Id);
        }

        /// <summary>Stands in for the Host's dashboard cache (AlraLio.Host.Services, registered only with all the Host services); records the projects it is told of.</summary>
        public class DashboardCache : IQualityDashboardMemoryCache
        {
            public List<long> Added { get; } = new List<long>();
            public List<long> Removed { get; } = new List<long>();
            public void AddGraphProjectIdToMemoryCache(long id) => Added.Add(id);
            public void Load() => throw new NotSupportedException();
            public void CreateOrUpdateGraphProjectExecution(PlaybackLog playbackLog) => throw new NotSupportedException();
            public void UpdateGraphProjectInfoInMemoryCache(long id) => throw new NotSupportedException();
            public void RemoveGraphProjectFromMemoryCache(long id) => Removed.Add(id);
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version) => throw new NotSupportedException();
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn) => throw new NotSupportedException();
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn, string graphProjectName, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn) => throw new NotSupportedException();
            public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(IEnumerable<long> graphProjectsIds) => throw new NotSupportedException();
        }

        public DashboardCache Dashboard { get; } = new DashboardCache();

        private readonly ServiceProvider _services;
        private IServiceScope _scope;

        public DomainHost()
        {
            _services = new ServiceCollection()
                .AddScoped<ICurrentUserResolver, RootUserResolver>()
                .AddDomainAll()
                .AddEngineRdb() // as the Host's activity services (AlraLio.Host.Services.Activities) add it
                .AddSingleton<IQualityDashboardMemoryCache>(Dashboard)
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite")}")
                .BuildServiceProvider();
            var bus = _services.GetRequiredService<IEventBus>();
            bus.AutoSubscribeEventHandlers();
            bus.AutoSubscribeAtivitiesEventHandlers();
            _scope = _services.CreateScope();
            // The shared resources the activity kinds declare, which graph projects look up.
            Get<IActivityResourceSynchronizer>().SyncCurrentDomain();
            Save();
        }

        public T Get<T>() => _scope.ServiceProvider.GetRequiredService<T>();

        public void Save() => Get<IUnitOfWork>().SaveChanges();

        /// <summary>Creates and saves an activity as the Host's handlers do: a new owned header, a version and a description, then the kind's own fields.</summary>
        public TActivity Create<TActivity, TBuilder>(Action<TBuilder> build)
            where TActivity : Activity, new()
            where TBuilder : ActivityBuilder<TActivity>
        {
            var activity = Get<IActivityManager<TActivity, TBuilder>>().Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName(typeof(TActivity).Name).AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1.0");
                b.WithDescription("test");
                build(b);
            });
            Save();
            return activity;
        }

        /// <summary>
        /// With no error expected, the activity is saved and, through the created event, logged in its
        /// history (both read back in a new scope, the activity returned); then edited and deleted as the
        /// Host's update and delete mutations do (AlraLio.Host.Services, AlraLio.Host.Services.Activities), each change read back and logged in a new scope.
        /// Otherwise the build fails with that message.
        /// </summary>
        public TActivity Check<TActivity, TBuilder>(Action<TBuilder> build, string error)
            where TActivity : Activity, new()
            where TBuilder : ActivityBuilder<TActivity>
        {
            if (error != null)
            {
                var failure = Assert.Throws<BuildValidationException>(() => Create<TActivity, TBuilder>(build));
                Assert.Contains(error, failure.ValidationResult.ErrorsMessage);
                return null;
            }

            var id = Create<TActivity, TBuilder>(build).Id;
            NewScope();
            Assert.True(Logged(id, ActivityHistoryTypes.Created));
            var activity = Assert.IsType<TActivity>(Get<IRepository<TActivity>>().Find(id));

            // The Host's update gives the kind's own rows again; here they are loaded as stored.
            foreach (var rows in ((DbContext)Get<IUnitOfWork>()).Entry(activity).Collections)
                rows.Load();
            Get<IActivityManager<TActivity, TBuilder>>().EditAsync(id, b => b.WithDescription("edited")).GetAwaiter().GetResult();
            Save();
            NewScope();
            Assert.Equal("edited", Get<IRepository<TActivity>>().Find(id).Description);
            Assert.True(Logged(id, ActivityHistoryTypes.Modified));

            Get<IRepository<Activity>>().Remove(id);
            Save();
            NewScope();
            Assert.Null(Get<IRepository<TActivity>>().Find(id));
            Assert.NotNull(Get<IUnitOfWork>().SoftDelete(false, () => Get<IRepository<TActivity>>().Find(id)).DeletedAt);
            Assert.True(Logged(id, ActivityHistoryTypes.Deleted));
            return activity;
        }

        private void NewScope()
        {
            _scope.Dispose();
            _scope = _services.CreateScope();
        }

        private bool Logged(long id, ActivityHistoryTypes type) =>
            Get<IRepository<ActivityHistory>>().Any(x => x.ActivityId == id && x.Type == type && x.AuthorId == RootUser.Id);

        public void Dispose()
        {
            _scope.Dispose();
            _services.Dispose();
        }
    }
}
