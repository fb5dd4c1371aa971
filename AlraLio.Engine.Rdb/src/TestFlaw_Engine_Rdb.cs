/*
 * Shared plumbing for the relational layer: numbered error messages and the exception that carries
 * them, open and close helpers for any IDbConnection, and query helpers on IRdbConnectionResource.
 * The query helpers open the resource's connection when needed, dispose each command and reader,
 * and hand back materialized DataTable or DataSet results. The file also turns a comparer's table
 * into string rows and defines the input classes passed to the managers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace AlraLio.Engine.Rdb
{
    public static class RdbErrorNumber
    {
        public const int INVALID_CONNECTION_STRING = 1;

        /// <summary>
        /// Built once, on the first GetMessage call, and shared afterwards.
        /// </summary>
        private static readonly Lazy<IDictionary<int, string>> _mappings = new Lazy<IDictionary<int, string>>(BuildMappings);

        private static IDictionary<int, string> BuildMappings()
        {
            return new Dictionary<int, string>
            {
                { INVALID_CONNECTION_STRING, "String de conexão inválida" }
            };
        }
        public static string GetMessage(int number)
        {
            if (_mappings.Value.TryGetValue(number, out var mesage))
            {
                return mesage;
            }

            // Unknown numbers give null, so an RdbException built from one carries no specific
            // message of its own.
            return null;
        }
    }

    public class RdbException : DbException
    {
        /// <summary>
        /// Keeps the RdbErrorNumber code, e.g. INVALID_CONNECTION_STRING, so callers can branch on
        /// the number instead of parsing the text.
        /// </summary>
        public int Number { get; private set; }

        public RdbException(int number) : base(RdbErrorNumber.GetMessage(number))
        {
            Number = number;
        }

        public RdbException(int number, Exception innerException) : base(RdbErrorNumber.GetMessage(number), innerException)
        {
            Number = number;
        }
    }

    public static class DbConnectionExtensions
    {
        public static void EnsureIsOpen(this IDbConnection connection)
        {
            // Busy states count as open, so Open is not called again on a connection that is
            // connecting or running a command.
            var openedStates = new[] { ConnectionState.Open, ConnectionState.Connecting, ConnectionState.Executing, ConnectionState.Fetching };
            if (!openedStates.Contains(connection.State))
            {
                connection.Open();
            }
        }

        public static void EnsureIsClosed(this IDbConnection connection)
        {
            // Any state other than Closed, including Broken, leads to a Close call.
            if (!(connection.State == ConnectionState.Closed))
            {
                connection.Close();
            }
        }
    }

    public static class RdbComparerExtensions
    {
        /// <summary>
        /// Row 0 holds the column names and data rows follow from index 1, e.g. 3 rows by 2 columns
        /// give 4 arrays of 2 strings, each indexed by column ordinal.
        /// </summary>
        public static string[][] GetMockView(this IRdbComparer rdbComparer, string mockValue)
        {
            var table = rdbComparer.GetDataTable(mockValue);

            var result = new string[table.Rows.Count + 1][];
            result[0] = new string[table.Columns.Count];
            foreach (DataColumn column in table.Columns)
            {
                result[0][column.Ordinal] = column.ColumnName;
            }

            int rowNumber = 0;
            foreach (DataRow row in table.Rows)
            {
                result[++rowNumber] = new string[table.Columns.Count];

                foreach (DataColumn column in table.Columns)
                {
                    var cell = row[column.ColumnName];
                    if (cell is DateTime dtValue)
                    {
                        // DateTime values use the round-trip "o" format, so the text is
                        // independent of the current culture.
                        result[rowNumber][column.Ordinal] = dtValue.ToString("o");
                        continue;
                    }

                    // DataRow cells hold DBNull.Value rather than null, whose ToString gives an
                    // empty string.
                    result[rowNumber][column.Ordinal] = cell?.ToString() ?? null;
                }
            }

            return result;
        }
    }

    public static class RdbConnectionResourceExtensions
    {
        /// <inheritdoc />
        public static int ExecuteNonQuery(this IRdbConnectionResource resource, string commandtText)
        {
            // Opens the resource's connection if needed and leaves it open afterwards.
            resource.Connection.EnsureIsOpen();
            using (IDbCommand command = resource.Connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = commandtText;
                // Returns the provider's affected-row count.
                return command.ExecuteNonQuery();
            }
        }

        /// <inheritdoc />
        public static DataTable ExecuteQuery(this IRdbConnectionResource resource, string query, IEnumerable<KeyValuePair<string, object>> parameters = null)
        {
            resource.Connection.EnsureIsOpen();
            using (IDbCommand command = resource.Connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = query;

                if (!parameters.IsNullOrEmpty())
                {
                    foreach (var parameter in parameters)
                    {
                        var dbParameter = command.CreateParameter();
                        // Keys are passed through unchanged, so they must use the provider's own
                        // parameter naming.
                        dbParameter.ParameterName = parameter.Key;
                        dbParameter.Value = parameter.Value;
                        command.Parameters.Add(dbParameter);
                    }
                }

                using (IDataReader dataReader = command.ExecuteReader())
                {
                    var dataTable = new DataTable();
                    // Load reads the whole reader before it is disposed, so the table stays usable
                    // afterwards.
                    dataTable.Load(dataReader);
                    return dataTable;
                }
            }
        }

        /// <inheritdoc />
        public static DataSet ExecuteQueries(this IRdbConnectionResource resource, string query, IEnumerable<KeyValuePair<string, object>> parameters, params string[] tableNames)
        {
            resource.Connection.EnsureIsOpen();
            using (IDbCommand command = resource.Connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = query;

                if (parameters != null && parameters.Any())
                {
                    foreach (var parameter in parameters)
                    {
                        var dbParameter = command.CreateParameter();
                        dbParameter.ParameterName = parameter.Key;
                        dbParameter.Value = parameter.Value;
                        command.Parameters.Add(dbParameter);
                    }
                }

                using (IDataReader dataReader = command.ExecuteReader())
                {
                    var dataSet = new DataSet();
                    // Successive result sets are loaded into tables named in order from
                    // tableNames.
                    dataSet.Load(dataReader, LoadOption.OverwriteChanges, tableNames);
                    return dataSet;
                }
            }
        }

        /// <inheritdoc />
        public static DataSet ExecuteQueries(this IRdbConnectionResource resource, string query, params string[] tableNames)
        {
            // A null parameter list skips parameter binding in the overload above.
            return ExecuteQueries(resource, query, null, tableNames);
        }        
    }

    public class RdbCompareInput : RdbConnectInput, IRdbCompareInput
    {
        /// <inheritdoc />
        public string Query { get; set; }

        /// <inheritdoc />
        public string MockValue { get; set; }

        /// <inheritdoc />
        public ICollection<string> FieldsToIgnore { get; set; } = new List<string>();
    }

    public class RdbConnectInput : IRdbConnectInput
    {
        /// <summary>
        /// Default Connect timeout for sql 
        /// </summary>
        public const int DefaultSqlServerConnectionTimeout = 15_000;
        /// <summary>
        /// Default Connect timeout for Oracle 
        /// </summary>
        public const int DefaultOracleConnectionTimeout = 30_000;

        public RdbProvider Provider { get; set; }

        /// <inheritdoc />
        public string ConnectionString { get; set; }
    }

    /// <summary>
    /// OracleManager.Restore reads SourcePdbName and DatabaseName here and keeps only their part
    /// before the first ':' or '.'.
    /// </summary>
    public class RdbRestoreInput : RdbConnectInput, IRdbRestoreInput
    {
        /// <inheritdoc />
        public string BackupFilePath { get; set; }

        /// <inheritdoc />
        public string SourcePdbName { get; set; }

        /// <inheritdoc />
        public string DatabaseName { get; set; }
    }
}
