using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.UoW;
using AlraLio.Domain;
using AlraLio.Domain.Tags.Services;
using AlraLio.Providers.EfCore.SQLite;
using Xunit;

namespace AlraLio.Providers.EfCore.Tests
{
    public class SQLiteProviderTests
    {
        private static ServiceProvider Start(string file) =>
            new ServiceCollection()
                .AddDomain()
                .AddProvidersEfCoreSQLite($"Data Source={file}")
                .BuildServiceProvider();

        [Fact]
        public async Task Start_CreatesTheSchema_AndATagIsSavedAndReadBack()
        {
            var file = Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite");
            long id;
            using (var services = Start(file))
            using (var scope = services.CreateScope())
            {
                var tag = await scope.ServiceProvider.GetRequiredService<ITagManager>().GetOrCreateAsync("smoke");
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
                id = tag.Id;
            }

            Assert.True(File.Exists(file));
            using (var services = Start(file))
            using (var scope = services.CreateScope())
            {
                var tag = await scope.ServiceProvider.GetRequiredService<ITagManager>().GetOrCreateAsync("smoke");
                Assert.Equal(id, tag.Id);
            }
        }
    }
}
