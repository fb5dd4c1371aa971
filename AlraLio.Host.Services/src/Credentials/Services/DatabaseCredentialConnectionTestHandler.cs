/*
 * Tests SQL Server and Oracle database connections through the agent's credential test API, both
 * for stored credentials and for raw parameters. The stored path reloads the database credential
 * by id and switches on its provider credential. The raw path switches on the parameters type.
 * Both paths copy fields into an agent input, send it on the given connection, and pass the
 * DefaultResponse to ParseResponse. ParseResponse turns a null or unsuccessful response into a
 * failed result and otherwise lets ExtractResult convert the response Data.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Credentials;
using AlraLio.Core.Api;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Serialization;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Repositories;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Http;

namespace AlraLio.Host.Services.Credentials.Services {
    public class DatabaseCredentialConnectionTestHandler : ICredentialConnectionTestHandler, IRawCredentialConnectionTestHandler {
        private readonly IRepository<DatabaseCredential> _databaseCredentialRepository;
        private readonly ICredentialTestApi _credentialTestApi;
        private readonly IJsonSerializer _jsonSerializer;

        public DatabaseCredentialConnectionTestHandler(
            IRepository<DatabaseCredential> databaseCredentialRepository,
            ICredentialTestApi credentialTestApi,
            IJsonSerializer jsonSerializer) {

            _databaseCredentialRepository = databaseCredentialRepository ?? throw new ArgumentNullException(nameof(databaseCredentialRepository));
            _credentialTestApi = credentialTestApi ?? throw new ArgumentNullException(nameof(credentialTestApi));
            _jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
        }

        /// <summary>
        /// Uses an is test, so subclasses of DatabaseCredential are accepted as well.
        /// </summary>
        public bool CanHandle(Credential credential) => credential is DatabaseCredential;

        public async Task<CredentialConnectionTestResultDto> TestAsync(Credential credential, IHttpRequestHandler agentConnection) {
            // The credential passed in is used only for its Id. The provider details come from the
            // entity that GetDatabaseCredentialAsync returns.
            var databaseCredential = await _databaseCredentialRepository
                .GetDatabaseCredentialAsync(credential.Id);

            if (databaseCredential == null)
                throw new InvalidOperationException($"Credencial de banco de dados não encontrada com o ID {credential.Id}.");

            // A null provider credential, or any provider type other than the two below, reaches
            // the default branch and throws. It does not return a failed result.
            switch (databaseCredential.ProviderCredential) {
                case SqlServerProviderCredential sqlServer: {
                    var sqlInput = BuildSqlServerAgentInput(sqlServer);
                    var sqlResponse = await _credentialTestApi.TestSqlServerAsync(agentConnection, sqlInput);
                    return ParseResponse(sqlResponse);
                }

                case OracleProviderCredential oracle: {
                    var oracleInput = BuildOracleAgentInput(oracle);
                    var oracleResponse = await _credentialTestApi.TestOracleAsync(agentConnection, oracleInput);
                    return ParseResponse(oracleResponse);
                }

                default:
                    throw new InvalidOperationException("Tipo de provedor de banco de dados não suportado.");
            }
        }

        /// <summary>
        /// All four values are copied unchanged. Empty or null values are passed on to the agent as
        /// they are.
        /// </summary>
        private static AgentTestSqlServerConnectionInput BuildSqlServerAgentInput(SqlServerProviderCredential provider) => new AgentTestSqlServerConnectionInput {
            Server = provider.Server,
            DatabaseName = provider.DatabaseName,
            Username = provider.Username,
            Password = provider.Password
        };

        /// <summary>
        /// An empty or whitespace PluggableName selects Container (service-name) mode; any other value selects
        /// Pluggable mode. For example, "  " gives Container. PluggableName is still
        /// sent unchanged in both cases.
        /// </summary>
        private static AgentTestOracleConnectionInput BuildOracleAgentInput(OracleProviderCredential provider) {
            var mode = string.IsNullOrWhiteSpace(provider.PluggableName)
                ? OracleTestMode.Container
                : OracleTestMode.Pluggable;

            return new AgentTestOracleConnectionInput {
                Server = provider.Server,
                ServiceName = provider.ServiceName,
                PluggableName = provider.PluggableName,
                SysdbaUsername = provider.SysdbaUsername,
                SysdbaPassword = provider.SysdbaPassword,
                PluggableUsername = provider.PluggableUsername,
                PluggableUserPassword = provider.PluggableUserPassword,
                OracleTestMode = mode
            };
        }

        /// <summary>
        /// Only called after ParseResponse has seen IsSuccess. A null Data gives a failed result
        /// with an empty OriginalMessage, while a conversion error is raised as
        /// InvalidOperationException.
        /// </summary>
        private CredentialConnectionTestResultDto ExtractResult(DefaultResponse response) {
            if (response.Data == null)
                return new CredentialConnectionTestResultDto {
                    Success = false,
                    FriendlyMessage = "Falha ao testar a conexão com o banco de dados.",
                    OriginalMessage = string.Empty
                };

            try {
                // The Success flag and messages returned here are whatever the converted Data
                // holds. A response with IsSuccess true can still produce Success false.
                return _jsonSerializer.Convert<CredentialConnectionTestResultDto>(response.Data);
            }
            catch (Exception) {
                throw new InvalidOperationException("Não foi possível interpretar a resposta do teste de conexão com o banco de dados.");
            }
        }

        /// <summary>
        /// Exact type equality, so a subclass of either input is refused. The switch in the raw
        /// TestAsync below has to cover the same two types.
        /// </summary>
        public bool CanHandle(Type parametersType) =>
            parametersType == typeof(TestSqlServerConnectionInput) ||
            parametersType == typeof(TestOracleConnectionInput);

        public async Task<CredentialConnectionTestResultDto> TestAsync(ICredentialTestParameters parameters, IHttpRequestHandler agentConnection) {
            // Any type accepted by CanHandle matches one of these cases. Other types, or null
            // (which matches no type pattern), fall through to the throw after the switch.
            switch (parameters) {
                case TestSqlServerConnectionInput sql: {
                    var sqlInput = BuildRawSqlServerAgentInput(sql);
                    var response = await _credentialTestApi.TestSqlServerAsync(agentConnection, sqlInput);
                    return ParseResponse(response);
                }
                case TestOracleConnectionInput oracle: {
                    var oracleInput = BuildRawOracleAgentInput(oracle);
                    var response = await _credentialTestApi.TestOracleAsync(agentConnection, oracleInput);
                    return ParseResponse(response);
                }
            }
            throw new InvalidOperationException("Tipo de parâmetros de banco de dados não suportado.");
        }

        private static AgentTestSqlServerConnectionInput BuildRawSqlServerAgentInput(TestSqlServerConnectionInput input) => new AgentTestSqlServerConnectionInput {
            Server = input.Server,
            DatabaseName = input.DatabaseName,
            Username = input.Username,
            Password = input.Password
        };

        /// <summary>
        /// Applies the same mode rule as BuildOracleAgentInput. An empty or whitespace
        /// PluggableName such as "" gives Container, and a value such as "PDB1" gives Pluggable.
        /// PluggableName is sent unchanged either way.
        /// </summary>
        private static AgentTestOracleConnectionInput BuildRawOracleAgentInput(TestOracleConnectionInput input) {
            var mode = string.IsNullOrWhiteSpace(input.PluggableName)
                ? OracleTestMode.Container
                : OracleTestMode.Pluggable;

            return new AgentTestOracleConnectionInput {
                Server = input.Server,
                ServiceName = input.ServiceName,
                PluggableName = input.PluggableName,
                SysdbaUsername = input.SysdbaUsername,
                SysdbaPassword = input.SysdbaPassword,
                PluggableUsername = input.PluggableUsername,
                PluggableUserPassword = input.PluggableUserPassword,
                OracleTestMode = mode
            };
        }

        /// <summary>
        /// A null response gives a failed result with an empty OriginalMessage. A response with
        /// IsSuccess false keeps its Message, or an empty string if that is null. Only successful
        /// responses go on to ExtractResult.
        /// </summary>
        private CredentialConnectionTestResultDto ParseResponse(DefaultResponse response) {
            if (response == null || !response.IsSuccess) {
                return new CredentialConnectionTestResultDto {
                    Success = false,
                    FriendlyMessage = "Falha ao testar a conexão com o banco de dados.",
                    OriginalMessage = response?.Message ?? string.Empty
                };
            }

            return ExtractResult(response);
        }
    }
}
