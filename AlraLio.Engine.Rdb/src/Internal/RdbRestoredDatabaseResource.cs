/*
 * Represents a restored database reached through the inherited connection, and can drop it with
 * provider-specific SQL run over that same connection. Names are quoted as identifiers before they
 * go into the statements.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rdb.Internal
{
    /// <inheritdoc />
    /// <seealso cref="RdbConnectionResource" />
    /// <seealso cref="IRdbRestoredDatabaseResource" />
    public class RdbRestoredDatabaseResource : RdbConnectionResource, IRdbRestoredDatabaseResource
    {
        private bool _isDisposed;

        /// <inheritdoc />
        public string Name { get; internal set; }

        public ICollection<string> Files { get; set; }

        public string Size { get; internal set; }

        /// <summary>
        /// For SQL Server the session moves to master, because a database this session is using
        /// cannot be dropped. Taking it offline with rollback immediate ends other sessions, and
        /// bringing it back online before the drop lets SQL Server delete its files. For Oracle the
        /// session moves to the root container, closes the pluggable database and drops it with its
        /// data files. Any other provider does nothing.
        /// </summary>
        public void Drop()
        {
            if (Provider == RdbProvider.SqlServer)
            {
                this.ExecuteNonQuery("USE master");
                this.ExecuteNonQuery($"ALTER DATABASE {QuoteSqlServerName(Name)} SET OFFLINE WITH ROLLBACK IMMEDIATE");
                this.ExecuteNonQuery($"ALTER DATABASE {QuoteSqlServerName(Name)} SET ONLINE");
                this.ExecuteNonQuery($"DROP DATABASE {QuoteSqlServerName(Name)}");
            }
            else if (Provider == RdbProvider.Oracle)
            {
                this.ExecuteNonQuery($"ALTER SESSION SET CONTAINER = CDB$ROOT");
                this.ExecuteNonQuery($"ALTER PLUGGABLE DATABASE {QuoteOracleName(Name)} CLOSE IMMEDIATE");
                this.ExecuteNonQuery($"DROP PLUGGABLE DATABASE {QuoteOracleName(Name)} INCLUDING DATAFILES");
            }
        }

        /// <summary>
        /// Brackets the name and doubles every closing bracket, so a]b becomes [a]]b].
        /// </summary>
        private static string QuoteSqlServerName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Upper-cases the name because quoted Oracle names are case-sensitive, and doubles quotes,
        /// so my"db becomes "MY""DB".
        /// </summary>
        private static string QuoteOracleName(string name)
        {
            return "\"" + name.ToUpperInvariant().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Base disposal runs first and closes the connection. This class keeps its own flag,
        /// separate from the base class's private one, so Files is cleared only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_isDisposed)
                return;

            Files = null;
            _isDisposed = true;
        }
    }
}
