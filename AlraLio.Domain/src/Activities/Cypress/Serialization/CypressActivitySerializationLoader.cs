/*
 * Fills in a Cypress activity's header and Git credential before it is serialized. Each one is
 * loaded through the activity repository and its extensions only when it is still missing, so
 * repeated calls do not reload data that is already present.
 */
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Repositories;
using AlraLio.Domain.Activities.Repositories;

namespace AlraLio.Domain.Activities.Cypress.Serialization;

public class CypressActivitySerializationLoader
{
    private readonly IRepository<CypressActivity> _activities;
    
    public CypressActivitySerializationLoader(IRepository<CypressActivity> activities)
    {
        _activities = activities;
    }

    public void LoadProperties(CypressActivity activity)
    {
        if (activity.ActivityHeader == null)
            _activities.LoadHeader(activity);
            
        // The extension returns early when there is no id, so the id test here only skips the
        // call. The null test on the navigation avoids reloading a credential that is already
        // present.
        if (activity.GitRepositoryCredentialId.HasValue && activity.GitRepositoryCredential == null)
            _activities.LoadGitRepositoryCredential(activity);
    }
}
