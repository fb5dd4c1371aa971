/*
 * Abstract base for activities that work against a database. It holds the database type, server,
 * database name, user credentials and domain, which Alias, DataBaseCompare, DataBaseRestore and
 * ScriptSql inherit.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public abstract class DataBaseActivity : ActivityEntityBase
    {
        public DbTypeEnum DbType { get; set; }

        public string ServerName { get; set; }
        public string DbName { get; set; }
        public string DbUser { get; set; }
        public string DbPassword { get; set; }
        public string ServerDomain { get; set; }
    }
}
