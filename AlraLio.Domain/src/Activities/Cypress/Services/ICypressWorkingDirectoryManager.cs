/*
 * Gives a Cypress activity's working directory and whether it should be cleaned up.
 */
using AlraLio.Domain.Activities.Cypress.Entities;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressWorkingDirectoryManager
    {
        string GetWorkingDirectory(CypressActivity activity);
        bool ShouldCleanUp(CypressActivity activity);
    }
}
