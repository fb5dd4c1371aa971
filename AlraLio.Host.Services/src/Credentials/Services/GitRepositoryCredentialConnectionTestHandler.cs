/*
 * Tests Git repository credentials through the agent's credential test API, both for stored
 * credentials and for raw TestGitRepositoryConnectionInput parameters. Both paths copy the
 * repository URL, branch and personal access token into an agent input and call
 * TestGitRepositoryAsync. A null or unsuccessful response becomes a failed result that carries the
 * response message. A successful response is converted from its Data by ExtractResult.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Credentials;
using AlraLio.Core.Api;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Serialization;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Http;

namespace AlraLio.Host.Services.Credentials.Services {
    public class GitRepositoryCredentialConnectionTestHandler : ICredentialConnectionTestHandler, IRawCredentialConnectionTestHandler {
        private readonly IRepository<GitRepositoryCredential> _gitRepository;
        private readonly ICredentialTestApi _credentialTestApi;
        private readonly IJsonSerializer _jsonSerializer;

        public GitRepositoryCredentialConnectionTestHandler(
            IRepository<GitRepositoryCredential> gitRepository,
            ICredentialTestApi credentialTestApi,
            IJsonSerializer jsonSerializer) {

            _gitRepository = gitRepository ?? throw new ArgumentNullException(nameof(gitRepository));
            _credentialTestApi = credentialTestApi ?? throw new ArgumentNullException(nameof(credentialTestApi));
            _jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
        }

        /// <summary>
        /// Uses an is test, so subclasses of GitRepositoryCredential are accepted too.
        /// </summary>
        public bool CanHandle(Credential credential) => credential is GitRepositoryCredential;

        public async Task<CredentialConnectionTestResultDto> TestAsync(Credential credential, IHttpRequestHandler agentConnection) {
            // Only the Id of the credential passed in is used. The URL, branch and token are read
            // from the entity found here, and a missing entity throws instead of returning a
            // failed result.
            var gitCredential = await _gitRepository.FindAsync(credential.Id);
            if (gitCredential == null)
                throw new InvalidOperationException($"Credencial de repositório Git não encontrada com o ID {credential.Id}.");

            var agentInput = new AgentTestGitRepositoryConnectionInput {
                RepositoryUrl = gitCredential.RepositoryUrl,
                Branch = gitCredential.Branch,
                PersonalAccessToken = gitCredential.PersonalAccessToken
            };

            var response = await _credentialTestApi.TestGitRepositoryAsync(agentConnection, agentInput);

            if (response == null || !response.IsSuccess) {
                return new CredentialConnectionTestResultDto {
                    Success = false,
                    FriendlyMessage = "Houve erro ao testar a conexão com o repositório Git.",
                    OriginalMessage = response?.Message ?? string.Empty
                };
            }

            return ExtractResult(response);
        }

        /// <summary>
        /// A null Data gives a failed result whose message is different from the one used for an
        /// unsuccessful call. Conversion errors are rethrown as InvalidOperationException with the
        /// original exception kept as the inner exception.
        /// </summary>
        private CredentialConnectionTestResultDto ExtractResult(DefaultResponse response) {
            if (response.Data == null) {
                return new CredentialConnectionTestResultDto {
                    Success = false,
                    FriendlyMessage = "Não foi possível obter a resposta do teste de conexão com o repositório Git.",
                    OriginalMessage = string.Empty
                };
            }

            try {
                return _jsonSerializer.Convert<CredentialConnectionTestResultDto>(response.Data);
            }
            catch (Exception ex) {
                throw new InvalidOperationException("Não foi possível interpretar a resposta do teste de conexão com o repositório Git.", ex);
            }
        }

        /// <summary>
        /// Exact type equality, so only TestGitRepositoryConnectionInput itself is accepted, not
        /// subclasses.
        /// </summary>
        public bool CanHandle(Type parametersType) => parametersType == typeof(TestGitRepositoryConnectionInput);

        public async Task<CredentialConnectionTestResultDto> TestAsync(ICredentialTestParameters parameters, IHttpRequestHandler agentConnection) {
            // Guards direct calls made without CanHandle. A null parameters value also throws
            // here, because an is test is false for null.
            if (!(parameters is TestGitRepositoryConnectionInput gitParams))
                throw new InvalidOperationException("Tipo de parâmetros de repositório Git não suportado.");

            var agentInput = new AgentTestGitRepositoryConnectionInput {
                RepositoryUrl = gitParams.RepositoryUrl,
                Branch = gitParams.Branch,
                PersonalAccessToken = gitParams.PersonalAccessToken
            };

            var response = await _credentialTestApi.TestGitRepositoryAsync(agentConnection, agentInput);

            if (response == null || !response.IsSuccess) {
                return new CredentialConnectionTestResultDto {
                    Success = false,
                    FriendlyMessage = "Houve erro ao testar a conexão com o repositório Git.",
                    OriginalMessage = response?.Message ?? string.Empty
                };
            }

            return ExtractResult(response);
        }
    }
}
