/*
 * Mirrors the credential test handler, but CanHandle checks a parameters Type, and TestAsync takes
 * raw test parameters together with an IHttpRequestHandler.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Http;

namespace AlraLio.Host.Services.Credentials.Services
{
    public interface IRawCredentialConnectionTestHandler
    {
        bool CanHandle(Type parametersType);

        Task<CredentialConnectionTestResultDto> TestAsync(
            ICredentialTestParameters parameters,
            IHttpRequestHandler agentConnection);
    }
}
