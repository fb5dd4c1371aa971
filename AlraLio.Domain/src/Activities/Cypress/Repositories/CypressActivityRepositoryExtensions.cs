/*
 * Loads the Git credential navigation of a Cypress activity on demand. The load is skipped when
 * the activity has no credential id or when its entry is not attached to the repository.
 */
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Cypress.Entities;

namespace AlraLio.Domain.Activities.Cypress.Repositories;

public static class CypressActivityRepositoryExtensions
{
    public static void LoadGitRepositoryCredential(this IRepository<CypressActivity> repository, CypressActivity instance)
    {
        if (instance.GitRepositoryCredentialId.HasValue == false)
            return;

        var entry = repository.Entry(instance);
        if (entry.IsAttached())
        {
            // The result of First is not assigned; the query is run only to load the referenced
            // credential. First throws if no credential matches the stored id.
            entry.Reference(x => x.GitRepositoryCredential)
                .Query()
                .Where(x => x.Id == instance.GitRepositoryCredentialId)
                .First();
        }
    }
}
