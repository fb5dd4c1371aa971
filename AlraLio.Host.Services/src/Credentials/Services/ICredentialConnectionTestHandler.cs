/*
 * Pairs a CanHandle check on a Credential with an async TestAsync. TestAsync takes that credential
 * and an IHttpRequestHandler and returns a test result DTO.
 */
using System.Threading.Tasks;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Http;

namespace AlraLio.Host.Services.Credentials.Services
{
    public interface ICredentialConnectionTestHandler
    {
        bool CanHandle(Credential credential);

        Task<CredentialConnectionTestResultDto> TestAsync(
            Credential credential,
            IHttpRequestHandler agentConnection);
    }
}
