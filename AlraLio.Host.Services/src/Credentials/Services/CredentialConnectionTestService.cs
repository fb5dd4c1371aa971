/*
 * Runs a connection test for a credential, either a stored one found by its id or a set of raw
 * parameters, by giving it to the first registered handler that accepts it together with an agent
 * connection for the named server. The stored path checks the input, then checks the current
 * user's access, then loads the credential, and only then picks a handler. The raw path checks its
 * arguments and picks a raw handler by the runtime type of the parameters. On both paths the agent
 * connection is looked up only after a handler is found, so an unsupported type fails before any
 * agent lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Dtos.Credentials.ConnectionTest;

namespace AlraLio.Host.Services.Credentials.Services {
    public class CredentialConnectionTestService : ICredentialConnectionTestService {
        private readonly IRepository<Credential> _credentialRepository;
        private readonly IEntityAccessControl<Credential, CredentialUserGroupPermissions> _accessControl;
        private readonly IAuthContextAccessor _authContextAccessor;
        /// <summary>
        /// FirstOrDefault takes the first handler whose CanHandle returns true, so if two handlers
        /// accept the same credential or parameters type, their order in these sequences decides
        /// which one runs.
        /// </summary>
        private readonly IEnumerable<ICredentialConnectionTestHandler> _handlers;
        private readonly IEnumerable<IRawCredentialConnectionTestHandler> _rawHandlers;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;

        public CredentialConnectionTestService(
            IRepository<Credential> credentialRepository,
            IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl,
            IAuthContextAccessor authContextAccessor,
            IEnumerable<ICredentialConnectionTestHandler> handlers,
            IEnumerable<IRawCredentialConnectionTestHandler> rawHandlers,
            IAgentConnectionStatusResolver agentConnectionResolver) {

            _credentialRepository = credentialRepository ?? throw new ArgumentNullException(nameof(credentialRepository));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _authContextAccessor = authContextAccessor ?? throw new ArgumentNullException(nameof(authContextAccessor));
            _handlers = handlers ?? throw new ArgumentNullException(nameof(handlers));
            _rawHandlers = rawHandlers ?? throw new ArgumentNullException(nameof(rawHandlers));
            _agentConnectionResolver = agentConnectionResolver ?? throw new ArgumentNullException(nameof(agentConnectionResolver));
        }

        public async Task<CredentialConnectionTestResultDto> TestFromIdAsync(TestCredentialConnectionInput input) {
            ThrowIfInvalidInput(input);

            var currentUser = _authContextAccessor.Context.CurrentUser;
            // The access check runs before the credential is loaded. A user without access to an
            // id that does not exist gets UnauthorizedAccessException, not the not-found error.
            if (!await _accessControl.UserHasAccessAsync(currentUser, input.CredentialId))
                throw new UnauthorizedAccessException("Usuário não possui permissão para testar esta credencial.");

            var credential = await _credentialRepository.FindAsync(input.CredentialId);
            if (credential == null)
                throw new InvalidOperationException($"Credencial não encontrada com o ID {input.CredentialId}.");

            // The entity loaded here goes to CanHandle and then to TestAsync. Handlers match on
            // its runtime type, for example a database credential entity.
            var handler = _handlers.FirstOrDefault(h => h.CanHandle(credential));
            if (handler == null)
                throw new InvalidOperationException("Tipo de credencial não suportado para teste de conexão.");

            // ServerName has already been checked as non-blank by ThrowIfInvalidInput, so the
            // resolver always gets a real server name here.
            var agentConnection = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);
            return await handler.TestAsync(credential, agentConnection);
        }

        public async Task<CredentialConnectionTestResultDto> TestFromParametersAsync(ICredentialTestParameters parameters, string serverName) {
            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));

            if (string.IsNullOrWhiteSpace(serverName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(serverName));

            // The exact runtime type is passed, not the declared interface. Handlers that compare
            // types with == will therefore not accept a subclass of the type they list.
            var handler = _rawHandlers.FirstOrDefault(h => h.CanHandle(parameters.GetType()));
            if (handler == null)
                throw new InvalidOperationException("Tipo de parâmetros não suportado para teste de conexão.");

            var agentConnection = await _agentConnectionResolver.GetRestOnlineConnection(serverName);
            return await handler.TestAsync(parameters, agentConnection);
        }

        /// <summary>
        /// Each failure is reported against the parameter name "input", even when only one property
        /// is wrong.
        /// </summary>
        private static void ThrowIfInvalidInput(TestCredentialConnectionInput input) {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            // Ids of zero or below, for example 0 or -5, count as missing and are rejected before
            // any access check or database lookup.
            if (input.CredentialId <= 0)
                throw new ArgumentException("O ID da credencial é obrigatório.", nameof(input));

            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input));
        }
    }
}
