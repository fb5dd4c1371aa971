/*
 * Builds Oracle connection strings, opens connections and clones Oracle pluggable databases.
 * Connect opens an OracleConnection from a ready connection string. CreateDatabaseConnection and
 * GetServerConnectionString first fill the templates below, pointing either at a pluggable
 * database or at the container with SYSDBA privilege. Restore works on one connection: it moves
 * the session to the root, forces the source PDB into read-only mode, checks it and the server
 * version, clones it under the target name, opens the clone and reports its size, files and
 * connection string. Except for GetDatabaseConnectionString, the public methods first reject any
 * provider other than Oracle.
 */
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Threading;
using AlraLio.Engine.Rdb.Helpers;

namespace AlraLio.Engine.Rdb.Internal
{
    /// <summary>
    /// Classe de acesso ao banco Oracle
    /// </summary>
    public class OracleManager : IRdbManager
    {
        /// <summary>
        /// Lowest accepted major version, compared by EnsureOracleVersion with the first
        /// dot-separated part of V$INSTANCE.VERSION.
        /// </summary>
        private const int MINIMUM_ORACLE_VERSION = 12;

        /// <summary>
        /// Placeholders: {0} host, always on port 1521, {1} pluggable database service, {2} and {3}
        /// credentials, {4} connection timeout in seconds.
        /// </summary>
        public const string DATABASE_CONNECTION_STRING_TEMPLATE = "Data Source={0}:1521/{1}; User ID={2}; Password={3}; Connection Timeout={4};";
        /// <summary>
        /// Same layout as the database template, but {1} is the container service and the session
        /// is opened with SYSDBA privilege; filled by GetServerConnectionString.
        /// </summary>
        public const string CONTAINER_CONNECTION_STRING_TEMPLATE = "Data Source={0}:1521/{1}; User ID={2}; Password={3}; Connection Timeout={4}; DBA Privilege=SYSDBA;";

        /// <summary>
        /// Opens the connection right away, so a bad host or bad credentials fail here rather than
        /// at the first command.
        /// </summary>
        public IRdbConnectionResource Connect(IRdbConnectInput input)
        {
            CheckProvider(input.Provider);
            try
            {
                var connection = new OracleConnection(input.ConnectionString);
                connection.EnsureIsOpen();

                return new RdbConnectionResource
                {
                    Provider = RdbProvider.Oracle,
                    Connection = connection,
                    ConnectionString = input.ConnectionString
                };
            }
            catch (System.ArgumentException ex)
            {
                // Only argument errors are turned into RdbException; an OracleException from a
                // failed open reaches the caller unchanged.
                throw new RdbException(RdbErrorNumber.INVALID_CONNECTION_STRING, ex);
            }
        }

        /// <summary>
        /// Builds the pluggable-database connection string from the Oracle-specific input and opens
        /// it through Connect, so the returned resource holds an open connection.
        /// </summary>
        public IRdbDatabaseConnectionResource CreateDatabaseConnection(IRdbProviderConnectInput input)
        {
            CheckProvider(input.Provider);
            CheckInputType(input);

            var connectInput = new RdbConnectInput
            {
                Provider = RdbProvider.Oracle,
                ConnectionString = GetDatabaseConnectionString(input as IRdbOracleProviderConnectInput)
            };

            var connectionResource = Connect(connectInput);

            return new RdbDatabaseConnectionResource
            {
                Connection = connectionResource.Connection,
                ConnectionString = connectionResource.ConnectionString,
                Provider = input.Provider,
            };
        }

        /// <summary>
        /// Example: Server "db01", ServiceName "ORCLCDB" and no timeout give "Data
        /// Source=db01:1521/ORCLCDB; ...; Connection Timeout=120; DBA Privilege=SYSDBA;".
        /// </summary>
        public string GetServerConnectionString(IRdbProviderConnectInput input)
        {
            CheckProvider(input.Provider);
            CheckInputType(input);

            var oracleInput = input as IRdbOracleProviderConnectInput;
            var commandTimeOut = input.ConnectionTimeoutSeconds ?? 120;

            return string.Format(CONTAINER_CONNECTION_STRING_TEMPLATE, oracleInput.Server, oracleInput.ServiceName, oracleInput.SysdbaUsername, oracleInput.SysdbaPassword, commandTimeOut);
        }

        /// <summary>
        /// Does no provider or type check of its own; CreateDatabaseConnection runs CheckInputType
        /// before calling it.
        /// </summary>
        public string GetDatabaseConnectionString(IRdbProviderConnectInput input)
        {
            var oracleInput = input as IRdbOracleProviderConnectInput;
            var commandTimeOut = input.ConnectionTimeoutSeconds ?? 120;

            return string.Format(DATABASE_CONNECTION_STRING_TEMPLATE, oracleInput.Server, oracleInput.PluggableName, oracleInput.PluggableUsername, oracleInput.PluggableUserPassword, commandTimeOut);
        }

        /// <summary>
        /// The caller's connection string must reach the container, because the steps below switch
        /// to CDB$ROOT and create pluggable databases.
        /// </summary>
        public IRdbRestoredDatabaseResource Restore(IRdbRestoreInput input, CancellationToken cancellationToken)
        {
            CheckProvider(input.Provider);
            cancellationToken.ThrowIfCancellationRequested();

            // Normalization runs before the try, so an invalid name escapes as the bare
            // ArgumentException before any connection is opened.
            string targetSafeName = NormalizeDatabaseName(input.DatabaseName);

            string sourceSafeName = NormalizeDatabaseName(input.SourcePdbName);

            var connection = new OracleConnection(input.ConnectionString);
            connection.EnsureIsOpen();

            try
            {
                // Garante escopo na raiz para operações de sistema
                ExecuteNonQuery(connection, "ALTER SESSION SET CONTAINER = CDB$ROOT");

                // Tenta forçar fechamento da base modelo, caso esteja aberta por alguem
                TryExecuteNonQuery(connection, $"ALTER PLUGGABLE DATABASE {sourceSafeName} CLOSE IMMEDIATE");

                // A base origem DEVE estar aberta em read-only para servir de template
                ExecuteNonQuery(connection, $"ALTER PLUGGABLE DATABASE {sourceSafeName} OPEN READ ONLY");

                // An OperationCanceledException thrown here is inside the try, so the general
                // catch below rewraps it as a plain Exception.
                cancellationToken.ThrowIfCancellationRequested();

                // Valida se o banco está read-only
                EnsureDatabaseIsReadOnly(connection, sourceSafeName);

                // Valida versão do banco
                EnsureOracleVersion(connection);

                // Read before CREATE PLUGGABLE DATABASE, so the list comes from the source PDB,
                // not from the clone.
                var pdbFiles = GetPdbFiles(connection, sourceSafeName);

                // Cria o PDB clonando o banco em read-only
                ExecuteNonQuery(connection, $"CREATE PLUGGABLE DATABASE {targetSafeName} FROM {sourceSafeName}");

                // Abre a base restaurada
                ExecuteNonQuery(connection, $"ALTER PLUGGABLE DATABASE {targetSafeName} OPEN");

                // This leaves the session switched into the new PDB; it is the last statement run
                // on this connection.
                var databaseSize = GetDatabaseSize(connection, targetSafeName);

                // The returned connection string is the caller's string with its service name
                // replaced by the target PDB name.
                var connectionStringBuilder = new OracleConnectionStringBuilder(input.ConnectionString);
                connectionStringBuilder.ReplaceServiceName(targetSafeName);

                return new RdbRestoredDatabaseResource
                {
                    Connection = connection,
                    Name = targetSafeName,
                    Provider = RdbProvider.Oracle,
                    Size = databaseSize,
                    ConnectionString = connectionStringBuilder.ConnectionString,
                    Files = pdbFiles
                };
            }
            catch (OracleException ex)
            {
                // The Oracle error number goes into the message text, and the original exception
                // is kept as InnerException.
                throw new System.Exception($"Erro ao restaurar a base Oracle: {ex.Number} - {ex.Message}", ex);
            }
            catch (System.Exception ex)
            {
                // Catches the read-only and version checks, GetDatabaseSize's own wrapper and
                // cancellation, and rethrows them all under one generic message.
                throw new System.Exception($"Erro inesperado ao restaurar a base Oracle.", ex);
            }
            finally
            {
                connection.EnsureIsClosed();
            }
        }

        /// <summary>
        /// Keeps only the text before the first ':' or '.', e.g. "SALES.example" gives "SALES",
        /// then requires an identifier that starts with a letter. "1SALES" throws, and a null name
        /// fails at Split.
        /// </summary>
        private string NormalizeDatabaseName(string name)
        {
            var normalizedName = name.Split(':', '.')[0];
            // An empty result, as from ".SALES", skips the pattern check and is returned as an
            // empty string.
            if (normalizedName.Length > 0 && !Regex.IsMatch(normalizedName, "^[A-Za-z][A-Za-z0-9_$#]*$"))
            {
                throw new System.ArgumentException($"Nome de base inválido: '{normalizedName}'.");
            }
            return normalizedName;
        }

        private void EnsureDatabaseIsReadOnly(OracleConnection connection, string databaseName)
        {
            // The name is upper-cased to match the stored form of unquoted Oracle identifiers. A
            // missing row gives null and fails the check below, like any mode other than exactly
            // "READ ONLY".
            var resultado = ExecuteScalar(connection, "SELECT OPEN_MODE " +
                                                      "FROM V$PDBS " +
                                                      "WHERE NAME = :pdbName",
                                                      new OracleParameter("pdbName", databaseName.ToUpper()));

            if (resultado?.ToString() != "READ ONLY")
            {
                throw new System.InvalidOperationException($"A base modelo '{databaseName}' não está em READ ONLY.");
            }
        }

        private void EnsureOracleVersion(OracleConnection connection)
        {
            var version = ExecuteScalar(connection, "SELECT VERSION FROM V$INSTANCE")?.ToString();

            // Example: "19.0.0.0.0" gives "19", which passes; "11.2.0.4.0" gives 11, which fails.
            // A null or non-numeric version also fails through TryParse.
            var majorVersion = version?.Split('.')[0];

            if (!int.TryParse(majorVersion, out var major) || major < MINIMUM_ORACLE_VERSION)
            {
                throw new System.InvalidOperationException($"A restauração de Bases Oracle só está disponível para versões 12C ou superior.");
            }
        }

        private string GetDatabaseSize(OracleConnection connection, string databaseName)
        {
            try
            {
                // Needed because dba_data_files is read from the current container; without the
                // switch the sum would cover the root.
                ExecuteNonQuery(connection, $"ALTER SESSION SET CONTAINER = {databaseName}");

                var tamanhoPdb = ExecuteScalar(connection, "SELECT SUM(bytes) / 1024 / 1024 FROM dba_data_files");
                // SUM over no rows gives DB null. A plain null becomes 0.
                decimal sizeInMb = tamanhoPdb == null ? 0 : System.Convert.ToDecimal(tamanhoPdb);

                // N2 follows the current culture, e.g. 1536.5 becomes "1,536.50 Mb" under en-US.
                return $"{sizeInMb:N2} Mb";
            }
            catch (System.Exception ex)
            {
                // Only the message is kept, so the OracleException type and number do not reach
                // Restore's Oracle-specific catch.
                throw new System.Exception("Erro ao calcular o tamanho do banco: " + ex.Message);
            }
        }

        private void CheckProvider(RdbProvider provider)
        {
            if (provider != RdbProvider.Oracle)
            {
                throw new System.NotSupportedException($"{provider} is not supported by { GetType().FullName}");
            }
        }

        /// <summary>
        /// Parameters are bound by position (the OracleCommand default), which is enough for the
        /// single-parameter query that uses it.
        /// </summary>
        private void ExecuteNonQuery(OracleConnection connection, string commandText, params OracleParameter[] parameters)
        {
            var command = new OracleCommand(commandText, connection);
            command.Parameters.AddRange(parameters);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Any failure is swallowed, e.g. closing a PDB that is already closed, so Restore goes on
        /// to open it read-only.
        /// </summary>
        private void TryExecuteNonQuery(OracleConnection connection, string commandText)
        {
            try
            {
                ExecuteNonQuery(connection, commandText);
            }
            catch { }
        }

        private object ExecuteScalar(OracleConnection connection, string commandText, params OracleParameter[] parameters)
        {
            var command = new OracleCommand(commandText, connection);
            command.Parameters.AddRange(parameters);
            return command.ExecuteScalar();
        }

        /// <summary>
        /// UNION merges the data-file and temp-file names and removes duplicates. The same :pdbName
        /// placeholder appears twice.
        /// </summary>
        private static System.Collections.Generic.List<string> GetPdbFiles(System.Data.IDbConnection connection, string pdbName)
        {
            var lstFiles = new System.Collections.Generic.List<string>();

            var commandText = @"
            SELECT FILE_NAME FROM DBA_DATA_FILES 
            WHERE TABLESPACE_NAME IN (SELECT TABLESPACE_NAME FROM DBA_PDBS WHERE PDB_NAME = :pdbName)
            UNION
            SELECT FILE_NAME FROM DBA_TEMP_FILES 
            WHERE TABLESPACE_NAME IN (SELECT TABLESPACE_NAME FROM DBA_PDBS WHERE PDB_NAME = :pdbName)";

            using (var command = connection.CreateCommand())
            {
                command.CommandText = commandText;
                if (command is OracleCommand oracleCommand)
                {
                    // With positional binding, the two :pdbName placeholders would need two
                    // parameters. Binding by name lets one parameter fill both.
                    oracleCommand.BindByName = true;
                }
                var parameter = command.CreateParameter();
                parameter.ParameterName = "pdbName";
                parameter.Value = pdbName.ToUpper();
                command.Parameters.Add(parameter);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lstFiles.Add(reader.GetString(0));
                    }
                }
            }

            return lstFiles;
        }

        private void CheckInputType(IRdbProviderConnectInput input)
        {
            // Also accepts any class that implements the Oracle input interface indirectly, not
            // only exact matches.
            if (!typeof(IRdbOracleProviderConnectInput).IsAssignableFrom(input.GetType()))
            {
                throw new System.InvalidCastException("input não é valido para o provedor Oracle");
            }
        }
    }
}
