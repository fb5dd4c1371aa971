using AlraLio.Domain.Activities.Cypress.Builders;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.Dtos.Activities.Cypress;

namespace AlraLio.Host.Services.Core.Activities.Cypress;

public sealed partial class CypressActivityHandler
{
    /// <summary>
    /// Spec files and environment parameters are replaced, so an update holds only the input's.
    /// The DTO enums carry the same values as the domain ones.
    /// </summary>
    protected override void BuildActivity(CypressActivityDto inputDto, CypressActivityBuilder builder)
    {
        builder.SetRepositorySource((RepositorySource)inputDto.RepositorySource)
            .SetLocalPath(inputDto.LocalPath)
            .SetGitRepositoryCredentialId(inputDto.GitRepositoryCredentialId)
            .SetHeaded(inputDto.Parameters.Headed)
            .SetBrowser((WebBrowserEnum)inputDto.Parameters.Browser)
            .SetSpecFiles(inputDto.Parameters.SpecFiles)
            .ClearEnvironmentParams();

        foreach (var environmentParam in inputDto.EnvironmentParams)
        {
            builder.AddEnvironmentParam(environmentParam.Key, environmentParam.Value);
        }
    }
}
