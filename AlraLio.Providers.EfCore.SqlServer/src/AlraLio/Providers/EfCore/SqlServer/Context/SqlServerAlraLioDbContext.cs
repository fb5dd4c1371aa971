using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Events;

namespace AlraLio.Providers.EfCore.SqlServer.Context
{
    /// <summary>
    /// SQL Server flavour of AlraLioDbContext; adds nothing beyond the shared base.
    /// </summary>
    public class SqlServerAlraLioDbContext : AlraLioDbContext
    {
        /// <summary>
        /// Events and options go straight to the base context unchanged.
        /// </summary>
        public SqlServerAlraLioDbContext(IEventBus events, DbContextOptions options):base(events, options)
        {
            
        }
    }
}
