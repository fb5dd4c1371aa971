/*
 * Repository source choices; Git is zero, so it is the default.
 */
namespace AlraLio.Dtos.Activities.Cypress
{
    public enum RepositorySourceDto
    {
        Git = 0,
        Local = 1
    }
}
