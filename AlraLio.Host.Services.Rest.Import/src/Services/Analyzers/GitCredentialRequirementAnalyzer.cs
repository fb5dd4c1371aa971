/*
 * Reports that a Git credential is needed when at least one Cypress activity in the import takes
 * its repository from Git; Cypress activities with another source, and all other activities, are
 * ignored.
 */
using System.Linq;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services.Analyzers
{
    public class GitCredentialRequirementAnalyzer : IImportCredentialRequirementAnalyzer
    {
        public string CredentialType => "git_repository";
        public string Label => "Credencial Git";

        public bool IsRequired(IEnumerable<ActivityDto> activities) =>
            activities.OfType<CypressActivityDto>()
                      .Any(c => c.RepositorySource == RepositorySourceDto.Git);
    }
}
