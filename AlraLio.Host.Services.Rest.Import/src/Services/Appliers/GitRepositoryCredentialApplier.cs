/*
 * Writes a chosen Git repository credential id onto the Cypress activities whose repository source
 * is Git, across an exported project and all its nested sub-projects; nothing happens when the
 * input has no Git credential id.
 */
using System.Linq;
using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Services.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Inputs;

namespace AlraLio.Host.Services.Rest.Import.Services.Appliers
{
    public class GitRepositoryCredentialApplier : IImportCredentialApplier
    {
        public void Apply(ExportProjectOutput project, ImportGraphProjectInput input)
        {
            if (!input.GitRepositoryCredentialId.HasValue)
                return;

            ApplyRecursively(project, input.GitRepositoryCredentialId.Value);
        }

        private static void ApplyRecursively(ExportProjectOutput project, long credentialId)
        {
            if (project.Activities != null)
            {
                // Uses the same filter as the Git requirement analyzer, so exactly the activities
                // that made the credential required receive it; Cypress activities with another
                // source keep their current value.
                foreach (var activity in project.Activities.OfType<CypressActivityDto>()
                                                          .Where(c => c.RepositorySource == RepositorySourceDto.Git))
                {
                    activity.GitRepositoryCredentialId = credentialId;
                }
            }

            if (project.SubProjects != null)
            {
                foreach (var sub in project.SubProjects)
                    ApplyRecursively(sub, credentialId);
            }
        }
    }
}
