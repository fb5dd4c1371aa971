/*
 * Builds service containers from AddDomain and the SQLite provider over a temporary database file,
 * and checks the stored data through fresh scopes. The first test shows that starting a container
 * creates the database file, and that a tag saved there is found again, with the same id, by a
 * second container over the same file. The second test saves entities with list- and
 * dictionary-valued properties and reads them back in later scopes. It also checks that adding to
 * a stored list in place, with no reassignment, is persisted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.UoW;
using AlraLio.Domain;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Tags.Services;
using AlraLio.Providers.EfCore.SQLite;
using Xunit;

namespace AlraLio.Providers.EfCore.Tests
{
    public class SQLiteProviderTests
    {
        /// <summary>
        /// A new container for the given file. Disposing it ends its scopes and services.
        /// </summary>
        private static ServiceProvider Start(string file) =>
            new ServiceCollection()
                .AddDomain()
                .AddProvidersEfCoreSQLite($"Data Source={file}")
                .BuildServiceProvider();

        /// <summary>
        /// A Guid in the name gives each call its own file in the temp folder.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite");

        /// <summary>
        /// Runs the action in its own scope and saves the unit of work before the scope is
        /// disposed. Consecutive calls therefore read only what earlier calls committed.
        /// </summary>
        private static void InScope(ServiceProvider services, Action<IServiceProvider> action)
        {
            using (var scope = services.CreateScope())
            {
                action(scope.ServiceProvider);
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
            }
        }

        [Fact]
        public async Task Start_CreatesTheSchema_AndATagIsSavedAndReadBack()
        {
            var file = TempFile();
            long id;
            using (var services = Start(file))
            using (var scope = services.CreateScope())
            {
                // The database is new, so this creates the tag. The id is read only after
                // SaveChanges has run.
                var tag = await scope.ServiceProvider.GetRequiredService<ITagManager>().GetOrCreateAsync("smoke");
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
                id = tag.Id;
            }

            // The file must exist after the first container is gone, showing that the schema and
            // data were written to disk.
            Assert.True(File.Exists(file));
            using (var services = Start(file))
            using (var scope = services.CreateScope())
            {
                // A new container over the same file finds the existing "smoke" tag instead of
                // creating another, so the ids must match.
                var tag = await scope.ServiceProvider.GetRequiredService<ITagManager>().GetOrCreateAsync("smoke");
                Assert.Equal(id, tag.Id);
            }
        }
    
        [Fact]
        public void JsonConversions_RoundTrip_AndTrackEditsInsideTheValue()
        {
            using var services = Start(TempFile());
            InScope(services, sp =>
            {
                // Ids are set explicitly (1, 2 and 3) so later scopes can Find each entity by key.
                sp.GetRequiredService<IRepository<AgentInstance>>().Add(new AgentInstance
                {
                    Id = 1, ServerName = "srv", IpAddress = "127.0.0.1", Version = "1.0", AgentToHostToken = "a", HostToAgentToken = "h",
                    Endpoints = new List<string> { "http://one" }
                });
                sp.GetRequiredService<IRepository<EnvironmentSettings>>().Add(new EnvironmentSettings
                {
                    Id = 2, DisplayName = "env", WorkDirectory = "/tmp",
                    Custom = new Dictionary<string, string> { ["key"] = "value" }
                });
                // Data holds object values, so the list inside it has to come back as its original
                // type, as checked below.
                sp.GetRequiredService<IRepository<Template>>().Add(new Template
                {
                    Id = 3, DisplayName = "tpl", TypeHash = "hash",
                    Data = new Dictionary<string, object> { ["list"] = new List<string> { "x" } }
                });
            });
            // An edit inside the stored collection, with no reassignment, is still saved.
            InScope(services, sp => sp.GetRequiredService<IRepository<AgentInstance>>().Find(1).Endpoints.Add("http://two"));

            // A fresh scope reads from the database, not from the previous scope's tracked
            // entities.
            InScope(services, sp =>
            {
                Assert.Equal(new[] { "http://one", "http://two" }, sp.GetRequiredService<IRepository<AgentInstance>>().Find(1).Endpoints);
                Assert.Equal("value", sp.GetRequiredService<IRepository<EnvironmentSettings>>().Find(2).Custom["key"]);
                // The typed conversion brings a value back as the type it was written from.
                Assert.Equal(new List<string> { "x" }, Assert.IsType<List<string>>(sp.GetRequiredService<IRepository<Template>>().Find(3).Data["list"]));
            });
        }
    }
}
