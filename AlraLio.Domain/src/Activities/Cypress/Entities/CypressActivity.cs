/*
 * Defines the Cypress activity entity. It is registered as an activity type with a non-editable
 * debug flag that defaults to false, and a dedicated serialization loader fills in its related
 * data. It records where the test project comes from, either a local path or a Git repository
 * reached through a linked credential, along with run parameters and environment values.
 */
using System.Collections.Generic;
using AlraLio.Domain.Activities.Cypress.ValueObjects;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Cypress.Serialization;
using AlraLio.Domain.Activities.Cypress.Enums;

namespace AlraLio.Domain.Activities.Cypress.Entities;

[ActivityType(
        id: "Web.Cypress",
        name: "Cypress"
)]

// Parâmetro de depuração
[ActivityBooleanParameter(
    name: "TF.DebugMode",
    alias: "Depurar execução",
    defaultValue: false,
    canEdit: false
)]

[ActivitySerializationLoader(typeof(CypressActivitySerializationLoader))]
public class CypressActivity : Activity
{
    public RepositorySource RepositorySource { get; set; }
    public string LocalPath { get; set; }
    public GitRepositoryCredential GitRepositoryCredential { get; set; }
    /// <summary>
    /// A null id means no credential is linked. The repository extension and the serialization
    /// loader both test this id before they try to load the GitRepositoryCredential navigation.
    /// </summary>
    public long? GitRepositoryCredentialId { get; set; }
    /// <summary>
    /// Parameters and EnvironmentParams start out non-null, so callers can read them or add to them
    /// without a null check.
    /// </summary>
    public CypressParameters Parameters { get; set; } = new CypressParameters();
    public ICollection<CypressEnvironmentParam> EnvironmentParams { get; set; } = new List<CypressEnvironmentParam>();
}
