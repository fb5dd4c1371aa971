/*
 * Fetches a mock result for a compare activity by having a remote agent run the user's SQL through
 * GraphQL. GetMockAsync finds the agent by server name or IP, takes its most available endpoint
 * and points the shared request handler at it. It then checks access to the database credential,
 * builds its connection string and sends a getMock query carrying the provider code, connection
 * string and SQL. A single-slot semaphore serializes calls on this instance, so one call cannot
 * repoint the shared handler while another call's request is in flight. Every exception raised
 * inside the request is rethrown as a ValidationException with a user-facing message.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions;
using AlraLio.Domain.Credentials.DatabaseCredentials.Repositories;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Rdb;
using AlraLio.Host.Services.Activities.Rdb.Inputs;

namespace AlraLio.Host.Services.Activities.Rdb.Services
{
    public class RdbCompareMockFetcher : IRdbCompareMockFetcher
    {
        private readonly IRepository<AgentInstance> _agents;
        private readonly IRepository<Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential> _databaseCredentials;
        private readonly IEntityAccessControl<Credential, CredentialUserGroupPermissions> _accessControl;
        private readonly Domain.Credentials.DatabaseCredentials.Contracts.IDatabaseCredentialConnectionManager _databaseCredentialConnectionManager;
        private readonly IAgentConnectionStatusResolver _agentStatusResolver;
        private readonly IGraphQLRequestHandler _requestHandler;
        /// <summary>
        /// Single-slot lock held for all of GetMockAsync; it guards _requestHandler, whose default
        /// endpoint each call overwrites.
        /// </summary>
        private readonly SemaphoreSlim _requestLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException naming that
        /// parameter.
        /// </summary>
        public RdbCompareMockFetcher(AlraLio.Core.Domain.Repositories.IRepository<AgentInstance> agents, AlraLio.Core.Domain.Repositories.IRepository<Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential> databaseCredentials, IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl, AlraLio.Domain.Credentials.DatabaseCredentials.Contracts.IDatabaseCredentialConnectionManager databaseCredentialConnectionManager, IAgentConnectionStatusResolver agentStatusResolver, IGraphQLRequestHandler requestHandler)
        {
            _agents = agents ?? throw new ArgumentNullException(nameof(agents));
            _databaseCredentials = databaseCredentials ?? throw new ArgumentNullException(nameof(databaseCredentials));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _databaseCredentialConnectionManager = databaseCredentialConnectionManager ?? throw new ArgumentNullException(nameof(databaseCredentialConnectionManager));
            _agentStatusResolver = agentStatusResolver ?? throw new ArgumentNullException(nameof(agentStatusResolver));
            _requestHandler = requestHandler ?? throw new ArgumentNullException(nameof(requestHandler));
        }

        /// <summary>
        /// The agent endpoint is resolved before the credential is touched, so an unknown or
        /// offline server fails without an access check or credential load; the result is the value
        /// and view the agent returns.
        /// </summary>
        public async Task<RdbCompareMockDto> GetMockAsync(RdbCompareGetMockInput input)
        {
            // Awaited outside the try so the Release in finally only runs once the slot has
            // actually been taken.
            await _requestLock.WaitAsync();
            try
            {
                IGraphQLRequestHandler handler = GetAgentRequestHandler(input.ServerName);
                Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential credential = await GetDatabaseCredential(input);

                string connectionString = _databaseCredentialConnectionManager.GetDatabaseConnectionString(credential);

                // All three variables are declared non-null, so under GraphQL rules the agent
                // rejects a request where any of them is null.
                string graphQLQuery = @"
                    query(
                       $provider:RdbProviderDto!,
                       $connectionString:String!,
                       $query:String!
                       ){
                       activities{
                           rdb{
                               getMock(
                                   provider:$provider,
                                   connectionString:$connectionString,
                                   query:$query
                               ){
                                   value
                                   view
                               }
                           }
                       }
                    }";
                // The provider enum is sent as the agent's enum value names; a provider other than
                // SqlServer or Oracle throws a ValidationException while this object is built.
                var graphQLInput = new GraphQLRequestInput { Query = graphQLQuery, Variables = new { provider = ParseDatabaseCredentialProvider(credential.Provider), connectionString = connectionString, query = input.Query } };

                IGraphQLResponseResource graphQLResponse = await handler.RequestAsync(graphQLInput);

                // The path activities.rdb.getMock mirrors the nesting of the query above; changing
                // one requires changing the other.
                return graphQLResponse.GetValue<RdbCompareMockDto>("activities.rdb.getMock");
            }
            catch (AgentUnavaliableException)
            {
                // Thrown below both when no agent matches the server name and when the matched
                // agent has no available endpoint.
                throw new ValidationException($"Não foi possível conectar no servidor {input.ServerName}, possivelmente o agent não está iniciado.");
            }
            catch (NotAllowedException)
            {
                throw new ValidationException("Você não tem permissão para acessar a credencial de banco de dados selecionada.");
            }
            catch (InvalidDatabaseCredentialNameException ex)
            {
                // The credential exception's own message is passed through unchanged.
                throw new ValidationException(ex.Message);
            }
            catch (Exception ex)
            {
                // Catch-all: the original message and, when present, the inner exception's message
                // are appended so the cause survives in the user-facing text.
                throw new ValidationException($"Não foi possível buscar o mock no servidor informado, verifique se o SQL informado é válido para a credencial de banco selecionada. Mensagem original: {ex.Message} {ex.InnerException?.Message ?? string.Empty}");
            }
            finally
            {
                // Runs on every path, including each rethrow above, so a failed call never leaves
                // later calls waiting on the lock.
                _requestLock.Release();
            }
        }

        /// <summary>
        /// Returns the same shared handler with only its default endpoint changed, so callers must
        /// hold _requestLock while they use it.
        /// </summary>
        private IGraphQLRequestHandler GetAgentRequestHandler(string serverName)
        {
            string mostAvailableEndpoint = GetAgentMostAvailableEndpoint(serverName);
            _requestHandler.SetDefaultEndpoint(mostAvailableEndpoint);

            return _requestHandler;
        }

        /// <summary>
        /// A null, empty or whitespace endpoint from the status resolver counts as the agent being
        /// unavailable.
        /// </summary>
        private string GetAgentMostAvailableEndpoint(string serverName)
        {
            AgentInstance agent = GetAgentFromServerName(serverName);
            string endpoint = _agentStatusResolver.GetMostAvailableEndpoint(agent);
            if (string.IsNullOrWhiteSpace(endpoint))
                throw new AgentUnavaliableException();

            return endpoint;
        }

        private AgentInstance GetAgentFromServerName(string serverName)
        {
            // Server names match case-insensitively through ToLower on both sides, IP addresses
            // only exactly; if several agents qualify, the first one returned wins.
            AgentInstance instance = _agents.FirstOrDefault(x => x.ServerName.ToLower() == serverName.ToLower() || x.IpAddress.Equals(serverName));
            if (instance == null)
                throw new AgentUnavaliableException();

            return instance;
        }

        /// <summary>
        /// The access check is awaited before the credential is loaded, so the load only happens
        /// once the check has completed.
        /// </summary>
        private async Task<Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential> GetDatabaseCredential(RdbCompareGetMockInput input)
        {
            await _accessControl.CheckCurrentUserHasAccessAsync(input.DatabaseCredentialId);
            return await _databaseCredentials.GetDatabaseCredentialAsync(input.DatabaseCredentialId);
        }

        /// <summary>
        /// Only SqlServer and Oracle are mapped; for example, RdbProvider.Oracle becomes "ORACLE".
        /// </summary>
        private string ParseDatabaseCredentialProvider(RdbProvider provider)
        {
            switch (provider)
            {
                case RdbProvider.SqlServer:
                    return "SQL_SERVER";
                case RdbProvider.Oracle:
                    return "ORACLE";
                default:
                    throw new ValidationException("Provedor não suportado");
            }
        }
    }
}
