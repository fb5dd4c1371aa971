/*
 * Sends working-directory requests for a Cypress activity to the injected provider whose
 * RepositorySource matches the activity's. The provider either supplies the directory or says
 * whether the directory must be deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Cypress.Entities;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class CypressWorkingDirectoryManager : ICypressWorkingDirectoryManager
{
    private readonly IEnumerable<ICypressWorkingDirectoryProvider> _providers;

    public CypressWorkingDirectoryManager(IEnumerable<ICypressWorkingDirectoryProvider> providers)
    {
        _providers = providers ?? throw new ArgumentNullException(nameof(providers));
    }

    /// <summary>
    /// The provider is looked up again on every call. With the Git provider, each call clones into
    /// a new directory.
    /// </summary>
    public string GetWorkingDirectory(CypressActivity activity)
    {
        return GetProvider(activity).GetWorkingDirectory(activity);
    }

    public bool ShouldCleanUp(CypressActivity activity)
    {
        return GetProvider(activity).ShouldCleanUpWorkingDirectory;
    }

    private ICypressWorkingDirectoryProvider GetProvider(CypressActivity activity)
    {
        // If several providers share a source, the first one wins. If none matches, an exception
        // is thrown, so every source in use needs a registered provider.
        var provider = _providers.FirstOrDefault(x => x.RepositorySource == activity.RepositorySource);

        if (provider == null)
            throw new InvalidOperationException("Tipo de origem de repositório inválido");

        return provider;
    }
}
