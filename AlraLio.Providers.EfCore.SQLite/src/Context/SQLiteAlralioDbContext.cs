/*
 * Gives AlraLio's EF Core context a SQLite-specific type, and lets EF Core design-time tools build
 * one without the app's service setup by using a fixed local file and a NullEventBus.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using AlraLio.Abstractions.Patterns;
using AlraLio.Providers.EfCore;
using AlraLio.Core.Events;

namespace AlraLio.Providers.EfCore.SQLite.Context
{
    public class SQLiteAlraLioDbContext : AlraLioDbContext
    {
        public SQLiteAlraLioDbContext(IEventBus events, DbContextOptions options) : base(events, options)
        {
        }
    }

    public class SQLiteAlralioDbContextFactory : IDesignTimeDbContextFactory<SQLiteAlraLioDbContext>
    {
        /// <summary>
        /// The args passed in by the tools are ignored.
        /// </summary>
        public SQLiteAlraLioDbContext CreateDbContext(string[] args)
        {
            // The relative file name resolves against the tool's working directory.
            var options = new DbContextOptionsBuilder().UseSqlite("Data Source=alralio.sqlite;").Options;
            return new SQLiteAlraLioDbContext(Singleton<NullEventBus>.Instance, options);
        }
    }
}
