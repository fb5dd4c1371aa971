/*
 * Declares database operations for SQL Server and Oracle: opening connections, restoring, renaming
 * and deleting databases, and running scripts and queries. Callers first obtain an IDbConnection
 * from one of the Create methods and pass it to the other members.
 */
using System.Data;
using System.Threading;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IDataBaseEngine : IAlraLioEngine
	{
		//Sql methods
		IDbConnection CreateSqlConnection(string serverName, string user, string password, 
            string dataBaseName);

		/// <summary>
		/// The four RestoreSqlServer overloads differ only in whether a command timeout and a log
		/// files path are given; each one takes a CancellationToken.
		/// </summary>
		void RestoreSqlServer(IDbConnection dbConnection, string backupFile, string dbName, CancellationToken cancellationToken);

        void RestoreSqlServer(IDbConnection dbConnection, string backupFile, string dbName,
            int commandTimeout, CancellationToken cancellationToken);

        void RestoreSqlServer(IDbConnection dbConnection, string backupFile, string dbName,
			string logFilesPath, CancellationToken cancellationToken);

		void RestoreSqlServer(IDbConnection dbConnection, string backupFile, string dbName,
			int commandTimeout, string logFilesPath, CancellationToken cancellationToken);

		//Oracle Methods
		void RestoreOracle(IDbConnection conn, string dataBaseName, string dataBaseModel);

        void RenameDBOracle(IDbConnection conn, string dataBaseName, string dataBaseTemp);

		void DeleteOracle(IDbConnection conn, string dataBaseName);

		/// <summary>
		/// asSYSDBA defaults to false. The other two Oracle connection methods take a host and a
		/// service instead of a single data source.
		/// </summary>
		IDbConnection CreateOracleConnection(string dataSource,
			string user, string password, bool asSYSDBA = false);

		IDbConnection CreateDbaOracleConnection(string host, string service,
			string user, string password);

        IDbConnection CreateOracleConnection(string host, string service,
           string user, string password);

        void ExecuteScript(IDbConnection dbConnection, string script);

        /// <summary>
        /// sqlParams is a params array, so callers may pass zero or more strings after the SQL
        /// text; results come back as a DataTable.
        /// </summary>
        DataTable ExecuteReader(IDbConnection dbConnection, string sql, params string[] sqlParams);
    }
}
