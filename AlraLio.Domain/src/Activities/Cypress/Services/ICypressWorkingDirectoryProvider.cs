/*
 * Working-directory source for one RepositorySource, giving its directory for an activity and a
 * clean-up flag that does not depend on the activity.
 */
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressWorkingDirectoryProvider
    {
        RepositorySource RepositorySource { get; }
        bool ShouldCleanUpWorkingDirectory { get; }
        string GetWorkingDirectory(CypressActivity activity);
    }
}
