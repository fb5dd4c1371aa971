/*
 * Where a Cypress activity's repository comes from: Git or Local.
 */
namespace AlraLio.Domain.Activities.Cypress.Enums
{
    public enum RepositorySource
    {
        Git,
        Local,
    }
}
