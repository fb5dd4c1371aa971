/*
 * Parses an Oracle DataSource of the form host:port/serviceName in an
 * OracleConnectionStringBuilder, returning its host or service name or swapping the service name
 * in place. Every public method first runs ValidateDataSource, which throws ArgumentException
 * unless the text has exactly one '/' and exactly one ':' with non-blank text on both sides of
 * each.
 */
using Oracle.ManagedDataAccess.Client;
using System;

namespace AlraLio.Engine.Rdb.Helpers
{
    public static class OracleConnectionStringBuilderExtensions
    {
        public static string GetServiceName(this OracleConnectionStringBuilder connString)
        {
            connString.ValidateDataSource();

            // For db01:1521/ORCL the split gives db01:1521 and ORCL, so ORCL is returned;
            // validation has already ensured index 1 exists.
            return connString.DataSource.Split('/')[1];
        }

        public static string GetHost(this OracleConnectionStringBuilder connString)
        {
            connString.ValidateDataSource();

            // For the same example this yields db01, the text before the only ':'.
            return connString.DataSource.Split(':')[0];
        }

        public static void ReplaceServiceName(this OracleConnectionStringBuilder connString, string newServiceName)
        {
            // The lookup also validates, so a malformed DataSource throws before DataSource is
            // changed; db01:1521/ORCL with PDB1 becomes db01:1521/PDB1.
            var serviceName = GetServiceName(connString);            

            // The service name is the text after the single "/", so only that trailing part is
            // swapped and the host and port are kept as they are.
            connString.DataSource = connString.DataSource.Substring(0, connString.DataSource.Length - serviceName.Length) + newServiceName;
        }

        public static void ValidateDataSource(this OracleConnectionStringBuilder connString)
        {
            if (string.IsNullOrWhiteSpace(connString.DataSource) || !HasConnectionStringPortAndServer(connString.DataSource) || !IsServerValid(connString.DataSource) || !IsPortValid(connString.DataSource))
            {
                throw new ArgumentException("Valide se o preenchimento da sua connection string está de acordo com o padrão. Ex: host:port/serviceName");
            }
        }

        private static bool HasConnectionStringPortAndServer(string dataSource)
        {
            return dataSource.Contains("/") && dataSource.Contains(":");
        }

        private static bool IsServerValid(string dataSource)
        {
            return ThrowIfInvalidSplitParameters(dataSource, '/');
        }

        private static bool IsPortValid(string dataSource)
        {
            return ThrowIfInvalidSplitParameters(dataSource, ':');
        }

        /// <summary>
        /// Returns true only when the split gives exactly two non-blank parts, so a doubled or
        /// missing separator yields false, and ValidateDataSource does the throwing.
        /// </summary>
        private static bool ThrowIfInvalidSplitParameters(string dataSource, char splitCharacter)
        {
            var dataSourceSplit = dataSource.Split(splitCharacter);

            return dataSourceSplit.Length == 2 && !string.IsNullOrWhiteSpace(dataSourceSplit[0]) && !string.IsNullOrWhiteSpace(dataSourceSplit[1]);
        }
    }
}
