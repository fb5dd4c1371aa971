/*
 * Tests a SQL Server login by building a server name and a connection string from the input,
 * connecting through the rdb manager and opening the connection. The outcome is reported as a
 * ConnectionTestResult. SQL errors get a message from the exception handler and other errors get a
 * generic one. Test itself throws only for a null input.
 */
using System;
using System.Data.SqlClient;
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Domain.Credentials.Rdb.Contracts;
using AlraLio.Domain.Credentials.Rdb.Inputs;
using AlraLio.Domain.Credentials.Rdb.Results;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rdb.Inputs;

namespace AlraLio.Domain.Credentials.Rdb.Services
{
    public class SqlServerConnectionTester : ISqlServerConnectionTester
    {
        private readonly ISqlServerExceptionHandling _sqlServerExceptionHandling;
        private readonly IRdbManager _rdbManager;

        public SqlServerConnectionTester(ISqlServerExceptionHandling sqlServerExceptionHandling, IRdbManager rdbManager)
        {
            _sqlServerExceptionHandling = sqlServerExceptionHandling ?? throw new ArgumentNullException(nameof(sqlServerExceptionHandling));
            _rdbManager = rdbManager ?? throw new ArgumentNullException(nameof(rdbManager));
        }

        public ConnectionTestResult Test(SqlServerConnectionTestInput input)
        {
            if (input == null) { throw new ArgumentNullException(nameof(input)); }

            try
            {
                var providerInput = BuildProviderInput(input);

                // A null, empty or whitespace DatabaseName selects the server string. The success
                // message below repeats this test to say the master database was used.
                string connectionString = string.IsNullOrWhiteSpace(input.DatabaseName)
                    ? _rdbManager.GetServerConnectionString(providerInput)
                    : _rdbManager.GetDatabaseConnectionString(providerInput);

                var connectInput = new RdbConnectInput
                {
                    Provider = RdbProvider.SqlServer,
                    ConnectionString = connectionString
                };

                using (var resource = _rdbManager.Connect(connectInput))
                {
                    // Failures from Open, such as a rejected login, go to the catch blocks below.
                    resource.Connection.Open();
                }

                return new ConnectionTestResult
                {
                    Success = true,
                    FriendlyMessage = string.IsNullOrWhiteSpace(input.DatabaseName)
                        ? "Conexão realizada com sucesso no servidor (banco master)."
                        : "Conexão realizada com sucesso.",
                    OriginalMessage = string.Empty
                };
            }
            catch (SqlException ex)
            {
                // The full exception text is kept next to the friendly message from the handler.
                return new ConnectionTestResult
                {
                    Success = false,
                    FriendlyMessage = _sqlServerExceptionHandling.GetErrorMessage(ex),
                    OriginalMessage = ex.ToString()
                };
            }
            catch (Exception ex)
            {
                // Any other failure, including one raised while building the connection string,
                // also becomes a failed result.
                return new ConnectionTestResult
                {
                    Success = false,
                    FriendlyMessage = $"Erro inesperado ao testar a conexão: {ex.Message}",
                    OriginalMessage = ex.ToString()
                };
            }
        }

        private RdbSqlServerProviderConnectInput BuildProviderInput(SqlServerConnectionTestInput input)
        {
            // ServerName db01 with InstanceName SQLEXPRESS gives db01\SQLEXPRESS; a blank instance
            // leaves just db01.
            var server = string.IsNullOrWhiteSpace(input.InstanceName)
                ? input.ServerName
                : $"{input.ServerName}\\{input.InstanceName}";

            // A null timeout becomes 30 seconds. DatabaseName is passed even when blank, because
            // Test is where the choice between server and database string is made.
            return new RdbSqlServerProviderConnectInput
            {
                Provider = RdbProvider.SqlServer,
                Server = server,
                Username = input.Username,
                Password = input.Password,
                DatabaseName = input.DatabaseName,
                ConnectionTimeoutSeconds = input.ConnectionTimeoutSeconds ?? 30
            };
        }
    }
}
