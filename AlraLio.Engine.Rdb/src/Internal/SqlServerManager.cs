/*
 * Serves SQL Server only: every public entry point rejects any other RdbProvider with
 * NotSupportedException, and the string builders also reject inputs that are not
 * IRdbSqlServerProviderConnectInput. Connection strings come from a template plus an optional
 * Initial Catalog, and CreateDatabaseConnection passes that string through Connect. Restore uses
 * one SqlConnection built from the input string: it lists the backup's files, finds the server's
 * default data folder, restores with every file moved there and reads the size. It then switches
 * that same connection to the new database and hands it to the returned resource.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;

namespace AlraLio.Engine.Rdb.Internal
{
    public class SqlServerManager : IRdbManager
    {
        /// <summary>
        /// SERVERPROPERTY gives the instance's default data folder, under which Restore places
        /// every restored file.
        /// </summary>
        public const string SERVER_DEFAULT_DATA_LOCATION_QUERY = @"select SERVERPROPERTY('InstanceDefaultDataPath')";
        /// <summary>
        /// Placeholders are server, user, password and timeout seconds; user and password are
        /// inserted as double-quoted values, the others verbatim.
        /// </summary>
        public const string CONNECTION_STRING_TEMPLATE = "Data Source={0}; User ID={1}; Password={2}; Connect Timeout={3};";

        /// <summary>
        /// The SqlConnection is only constructed, not opened; its constructor throws
        /// ArgumentException for a malformed string, which is rewrapped as RdbException with
        /// INVALID_CONNECTION_STRING.
        /// </summary>
        public IRdbConnectionResource Connect(IRdbConnectInput input)
        {
            CheckProvider(input.Provider);

            SqlConnection sqlConnection = null;

            try
            {
                sqlConnection = new SqlConnection(input.ConnectionString);
            }
            catch (ArgumentException e)
            {
                throw new RdbException(RdbErrorNumber.INVALID_CONNECTION_STRING, e);
            }

            return new RdbConnectionResource { Provider = RdbProvider.SqlServer, Connection = sqlConnection, ConnectionString = input.ConnectionString };
        }

        public string GetServerConnectionString(IRdbProviderConnectInput input)
        {
            CheckProvider(input.Provider);
            CheckInputType(input);

            // The cast's static type selects the private static overload, and CheckInputType has
            // already ensured the cast is not null.
            return GetServerConnectionString(input as IRdbSqlServerProviderConnectInput);
        }

        public IRdbDatabaseConnectionResource CreateDatabaseConnection(IRdbProviderConnectInput input)
        {
            CheckProvider(input.Provider);
            CheckInputType(input);

            var connectInput = new RdbConnectInput
            {
                Provider = RdbProvider.SqlServer,
                ConnectionString = GetDatabaseConnectionString(input as IRdbSqlServerProviderConnectInput)
            };

            // Connect checks the provider again and rewraps a malformed string; only its
            // connection and string are carried into the returned resource.
            var connection = Connect(connectInput);

            return new RdbDatabaseConnectionResource
            {
                Connection = connection.Connection,
                ConnectionString = connection.ConnectionString,
                Provider = input.Provider
            };
        }

        public string GetDatabaseConnectionString(IRdbProviderConnectInput input)
        {
            var sqlServerInput = input as IRdbSqlServerProviderConnectInput;
            // GetServerConnectionString(input) is evaluated first and runs the provider and type
            // checks, so a wrong input type throws InvalidCastException before the null
            // sqlServerInput is read. The template ends with ';', giving for example ...Connect
            // Timeout=120; Initial Catalog=Sales.
            return GetServerConnectionString(input) + " Initial Catalog=" + sqlServerInput.DatabaseName;
        }

        private static string GetServerConnectionString(IRdbSqlServerProviderConnectInput input)
        {
            var connTimeoutSeconds = input.ConnectionTimeoutSeconds ?? 120;

            // Server sql01, user sa, password a"b and a null timeout give: Data Source=sql01; User
            // ID="sa"; Password="a""b"; Connect Timeout=120;
            return string.Format(
                CONNECTION_STRING_TEMPLATE,
                input.Server,
                QuoteConnectionStringValue(input.Username),
                QuoteConnectionStringValue(input.Password),
                connTimeoutSeconds
            );
        }

        private static string QuoteConnectionStringValue(string value)
        {
            // A null value stays null, and string.Format renders it as empty text, as in User ID=;
            if (value == null)
            {
                return null;
            }

            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        public IRdbRestoredDatabaseResource Restore(IRdbRestoreInput input, CancellationToken cancellationToken)
        {
            CheckProvider(input.Provider);

            // Unlike in Connect, an ArgumentException from this constructor is not rewrapped; the
            // connection serves every later step and is then handed to the result.
            var serverConn = new SqlConnection(input.ConnectionString);

            // Cancellation is checked only between steps; once a command is running, the token is
            // not observed.
            cancellationToken.ThrowIfCancellationRequested();

            var fileNames = GetBackupFiles(serverConn, input.BackupFilePath);

            cancellationToken.ThrowIfCancellationRequested();
            var dataBaseDataPath = GetDefaultServerDataLocationPath(serverConn);

            cancellationToken.ThrowIfCancellationRequested();

            var moveParameterStrings = new List<string>();
            var moveParameterNameValues = new Dictionary<string, string>();

            foreach (var fileName in fileNames)
            {
                // The count before this file's Add is its zero-based index, so each file gets
                // unique names, such as @m2p0 and @m2p1 for the third.
                var i = moveParameterStrings.Count;
                var param1 = String.Format("@m{0}p0", i);
                var param2 = String.Format("@m{0}p1", i);

                moveParameterStrings.Add("MOVE " + param1 + " TO " + param2);

                moveParameterNameValues.Add(param1, fileName);                               //@fileresource
                // The destination is data folder + DatabaseName + index + .tmp, such as
                // D:\Data\Sales0.tmp for the first file of database Sales.
                moveParameterNameValues.Add(param2, Path.Combine(dataBaseDataPath, input.DatabaseName + i + ".tmp"));           //@filedestination
            }

            // With two files this reads RESTORE DATABASE @p0 FROM DISK = @p1 WITH MOVE @m0p0 TO
            // @m0p1, MOVE @m1p0 TO @m1p1; names and paths go in only as parameters.
            var sqlBuilder = "RESTORE DATABASE @p0 FROM DISK = @p1 WITH " + String.Join(", ", moveParameterStrings);

            cancellationToken.ThrowIfCancellationRequested();
            serverConn.EnsureIsOpen();
            using (var cmd = serverConn.CreateCommand())
            {
                cmd.CommandText = sqlBuilder;

                cmd.Parameters.Add(new SqlParameter("@p0", input.DatabaseName));//dbname
                cmd.Parameters.Add(new SqlParameter("@p1", input.BackupFilePath)); //@dbbackuppath

                foreach (var moveParameter in moveParameterNameValues)
                {
                    cmd.Parameters.Add(new SqlParameter(moveParameter.Key, moveParameter.Value));
                }

                cmd.CommandTimeout = 24 * 60 * 60; // 24 hours

                cmd.ExecuteNonQuery();
            }

            string dbSize = null;

            using (var cmd = serverConn.CreateCommand())
            {
                // sys.master_files sizes are counted in 8 KB pages, so SUM / 128 gives whole
                // megabytes by integer division: 25600 pages become 200, returned as 200 Mb.
                cmd.CommandText = @"
                    SELECT format(SUM(b.size) / 128, '###,###,###') as Size
                    FROM sys.databases a
                    INNER JOIN sys.master_files b ON b.database_id = a.database_id
                    WHERE a.name = @dbName";

                cmd.Parameters.Add(new SqlParameter("@dbName", input.DatabaseName));

                dbSize = cmd.ExecuteScalar().ToString() + " Mb";
            }

            // The returned string keeps the caller's settings and adds Initial Catalog, so
            // connections built from it open the restored database.
            var connectionStringBuilder = new SqlConnectionStringBuilder(input.ConnectionString)
            {
                InitialCatalog = input.DatabaseName
            };

            var connString = connectionStringBuilder.ToString();

            var result = new RdbRestoredDatabaseResource
            {
                Connection = serverConn,
                Files = moveParameterNameValues.Values,
                Name = input.DatabaseName,
                Provider = RdbProvider.SqlServer,
                Size = dbSize,
                ConnectionString = connString
            };

            // The open connection still points at its original database, and USE switches it to
            // the restored one; ']' is doubled inside the brackets, so a]b becomes USE [a]]b].
            result.ExecuteNonQuery("USE [" + (result.Name ?? string.Empty).Replace("]", "]]") + "]");

            return result;
        }

        private static IEnumerable<string> GetBackupFiles(IDbConnection connection, string backupFilePath)
        {
            connection.EnsureIsOpen();

            var result = new List<string>();

            var sqlBuilder = "RESTORE FILELISTONLY FROM DISK = @p0";

            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = sqlBuilder;
                cmd.Parameters.Add(new SqlParameter("@p0", backupFilePath));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 0 of RESTORE FILELISTONLY is the logical file name that MOVE
                        // expects, one row per file in the backup.
                        result.Add(reader.GetString(0));
                    }
                }
            }

            return result;
        }

        private static string GetDefaultServerDataLocationPath(IDbConnection connection)
        {
            connection.EnsureIsOpen();

            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = SERVER_DEFAULT_DATA_LOCATION_QUERY;
                var basePath = (string)cmd.ExecuteScalar();

                // For a value ending in a separator, such as C:\Data\, GetDirectoryName only trims
                // it to C:\Data; without the trailing separator it would return the parent folder.
                return Path.GetDirectoryName(basePath);
            }
        }

        private void CheckProvider(RdbProvider provider)
        {
            if (provider != RdbProvider.SqlServer)
            {
                throw new NotSupportedException($@"{provider} is not supported by {GetType().FullName}");
            }
        }

        private void CheckInputType(IRdbProviderConnectInput input)
        {
            // Tests the runtime type, so any class implementing the SQL Server input interface
            // passes, while an Oracle input throws InvalidCastException.
            if (!typeof(IRdbSqlServerProviderConnectInput).IsAssignableFrom(input.GetType()))
            {
                throw new InvalidCastException("input não é valido para o provedor SQL Server");
            }
        }
    }
}
