/*
 * Tests database and Git repository credentials by converting agent-side inputs into the domain
 * testers' inputs and passing them to the injected SQL Server, Oracle or Git tester. The SQL
 * Server and Oracle paths copy the fields across, then rebuild the tester's result into a
 * CredentialConnectionTestResultDto carrying the success flag and both messages. The Git path
 * passes the input straight through and returns the tester's result as is. Each method throws
 * ArgumentNullException for a null input before any tester is called.
 */
using System;
using AlraLio.Domain.Credentials.GitRepository.Services;
using AlraLio.Domain.Credentials.Rdb.Contracts;
using AlraLio.Domain.Credentials.Rdb.Inputs;
using AlraLio.Dtos.Credentials.ConnectionTest;

namespace AlraLio.Agent.Services.Credentials
{
    public class CredentialConnectionTester : ICredentialConnectionTester
    {
        private readonly ISqlServerConnectionTester _sqlServerTester;
        private readonly IOracleConnectionTester _oracleTester;
        private readonly IGitRepositoryConnectionTester _gitTester;

        public CredentialConnectionTester(
            ISqlServerConnectionTester sqlServerTester,
            IOracleConnectionTester oracleTester,
            IGitRepositoryConnectionTester gitTester)
        {
            _sqlServerTester = sqlServerTester ?? throw new ArgumentNullException(nameof(sqlServerTester));
            _oracleTester = oracleTester ?? throw new ArgumentNullException(nameof(oracleTester));
            _gitTester = gitTester ?? throw new ArgumentNullException(nameof(gitTester));
        }

        public CredentialConnectionTestResultDto TestSqlServer(AgentTestSqlServerConnectionInput input)
        {
            if (input is null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // Server maps to ServerName and InstanceName is always null; the remaining fields,
            // including the timeout, are copied one for one.
            var converted = new SqlServerConnectionTestInput
            {
                ServerName = input.Server,
                InstanceName = null,
                DatabaseName = input.DatabaseName,
                Username = input.Username,
                Password = input.Password,
                ConnectionTimeoutSeconds = input.ConnectionTimeoutSeconds,
            };

            var result = _sqlServerTester.Test(converted);
            return new CredentialConnectionTestResultDto
            {
                Success = result.Success,
                FriendlyMessage = result.FriendlyMessage,
                OriginalMessage = result.OriginalMessage
            };
        }

        public CredentialConnectionTestResultDto TestOracle(AgentTestOracleConnectionInput input)
        {
            if (input is null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // OracleTestMode is converted by a plain enum cast, which keeps the underlying numeric
            // value. The agent and domain enums must therefore list the same members with the same
            // numbers, and an unmatched value passes through as an undefined member rather than
            // failing.
            var converted = new OracleConnectionTestInput
            {
                Server = input.Server,
                ServiceName = input.ServiceName,
                PluggableName = input.PluggableName,
                SysdbaUsername = input.SysdbaUsername,
                SysdbaPassword = input.SysdbaPassword,
                PluggableUsername = input.PluggableUsername,
                PluggableUserPassword = input.PluggableUserPassword,
                OracleTestMode = (Domain.Credentials.Rdb.Inputs.OracleTestMode)input.OracleTestMode,
                ConnectionTimeoutSeconds = input.ConnectionTimeoutSeconds,
            };

            var result = _oracleTester.Test(converted);
            return new CredentialConnectionTestResultDto
            {
                Success = result.Success,
                FriendlyMessage = result.FriendlyMessage,
                OriginalMessage = result.OriginalMessage
            };
        }

        public CredentialConnectionTestResultDto TestGitRepository(AgentTestGitRepositoryConnectionInput input)
        {
            if (input is null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // No conversion is done here: the Git tester takes the agent input type directly and
            // already returns the result DTO.
            return _gitTester.Test(input);
        }
    }
}
