/*
 * Declares two async ways to get a connection test result: from an input object, or from test
 * parameters plus a server name.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.Credentials.ConnectionTest;

namespace AlraLio.Host.Services.Credentials.Services
{
    public interface ICredentialConnectionTestService
    {
        Task<CredentialConnectionTestResultDto> TestFromIdAsync(TestCredentialConnectionInput input);

        Task<CredentialConnectionTestResultDto> TestFromParametersAsync(ICredentialTestParameters parameters, string serverName);
    }
}
