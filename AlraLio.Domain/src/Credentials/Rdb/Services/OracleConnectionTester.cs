/*
 * Tests an Oracle login by turning the input into a connection string, connecting through the rdb
 * manager and reporting the outcome as a ConnectionTestResult. The test mode decides whether a
 * database or a server string is built from the same provider input. Oracle errors get a message
 * from the exception handler and other errors get a generic one. Test itself throws only for a
 * null input.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Domain.Credentials.Rdb.Contracts;
using AlraLio.Domain.Credentials.Rdb.Inputs;
using AlraLio.Domain.Credentials.Rdb.Results;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rdb.Inputs;

namespace AlraLio.Domain.Credentials.Rdb.Services
{
    public class OracleConnectionTester : IOracleConnectionTester
    {
        private readonly IOracleExceptionHandling _oracleExceptionHandling;
        private readonly IRdbManager _rdbManager;

        /// <summary>
        /// A null dependency fails here, at construction, rather than during a test.
        /// </summary>
        public OracleConnectionTester(IOracleExceptionHandling oracleExceptionHandling, IRdbManager rdbManager)
        {
            _oracleExceptionHandling = oracleExceptionHandling ?? throw new ArgumentNullException(nameof(oracleExceptionHandling));
            _rdbManager = rdbManager ?? throw new ArgumentNullException(nameof(rdbManager));
        }

        public ConnectionTestResult Test(OracleConnectionTestInput input)
        {
            if (input == null) { throw new ArgumentNullException(nameof(input)); }

            try
            {
                var providerInput = BuildProviderInput(input);

                // Pluggable mode asks for the database string; every other mode gets the server
                // string.
                string connectionString = input.OracleTestMode == OracleTestMode.Pluggable
                    ? _rdbManager.GetDatabaseConnectionString(providerInput)
                    : _rdbManager.GetServerConnectionString(providerInput);

                var connectInput = new RdbConnectInput
                {
                    Provider = RdbProvider.Oracle,
                    ConnectionString = connectionString
                };

                // Success here means Connect returned without throwing; the using block releases
                // the resource at once.
                using (var resource = _rdbManager.Connect(connectInput))
                {
                }

                return new ConnectionTestResult
                {
                    Success = true,
                    FriendlyMessage = "Conexão realizada com sucesso.",
                    OriginalMessage = string.Empty
                };
            }
            catch (OracleException ex)
            {
                // The full exception text is kept next to the friendly message.
                return new ConnectionTestResult
                {
                    Success = false,
                    FriendlyMessage = _oracleExceptionHandling.GetErrorMessage(ex),
                    OriginalMessage = ex.ToString()
                };
            }
            catch (Exception ex)
            {
                // Any other failure, including one raised while building the connection string,
                // also becomes a failed result instead of propagating.
                return new ConnectionTestResult
                {
                    Success = false,
                    FriendlyMessage = $"Erro inesperado ao testar a conexão: {ex.Message}",
                    OriginalMessage = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Copies the input field by field; a null ConnectionTimeoutSeconds becomes 30 seconds.
        /// </summary>
        private RdbOracleProviderConnectInput BuildProviderInput(OracleConnectionTestInput input)
        {
            return new RdbOracleProviderConnectInput
            {
                Provider = RdbProvider.Oracle,
                Server = input.Server,
                ServiceName = input.ServiceName,
                PluggableName = input.PluggableName,
                SysdbaUsername = input.SysdbaUsername,
                SysdbaPassword = input.SysdbaPassword,
                PluggableUsername = input.PluggableUsername,
                PluggableUserPassword = input.PluggableUserPassword,
                ConnectionTimeoutSeconds = input.ConnectionTimeoutSeconds ?? 30
            };
        }
    }
}
