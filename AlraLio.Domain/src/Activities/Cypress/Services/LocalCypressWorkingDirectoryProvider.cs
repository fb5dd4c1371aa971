/*
 * Returns the activity's LocalPath unchanged as the Cypress working directory for local sources.
 * The directory is marked as not to be deleted, since it is an existing folder and nothing here
 * creates it.
 */
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class LocalCypressWorkingDirectoryProvider : ICypressWorkingDirectoryProvider
{
    public RepositorySource RepositorySource => RepositorySource.Local;
    public bool ShouldCleanUpWorkingDirectory => false;

    public string GetWorkingDirectory(CypressActivity input)
    {
        return input.LocalPath;
    }
}
